/// <summary>
/// Names of the game's sound effects, from player death to button clicks.
/// </summary>
public enum GameSoundType
{
	PlayerDie,
	UIOpenGift,
	UIBanner,
	UIScrollTap,
	ClickButton,
	TapTapStart,
	GetCoin,
	HitShip,
	UIGachaResult,
	WaterSplash,
	ClickButtonWrong
}
