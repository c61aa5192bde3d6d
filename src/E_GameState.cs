/// <summary>
/// 游戏状态
/// </summary>
public enum E_GameState
{
	/// <summary>
	/// Values 0 to 4 follow declaration order; inserting a member renumbers later states.
	/// </summary>
	GameLoading,
	GameReady,
	GameRun,
	GamePause,
	GameOver
}
