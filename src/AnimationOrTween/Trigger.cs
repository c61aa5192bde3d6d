namespace AnimationOrTween
{
	/// <summary>
	/// Criteria that will trigger the tween to occur.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Implicit values run from 0 for OnClick to 13 for OnSelectFalse.
		/// </summary>
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}
