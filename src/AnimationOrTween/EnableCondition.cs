namespace AnimationOrTween
{
	/// <summary>
	/// What to do with the target when the animation finishes.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// DoNothing is 0, so it is this enum's default value.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
	}
}
