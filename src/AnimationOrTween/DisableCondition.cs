namespace AnimationOrTween
{
	/// <summary>
	/// What to do with the target when the animation finishes.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Values mirror Direction: -1 after reverse, 1 after forward, 0 for neither.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
