namespace AnimationOrTween
{
	/// <summary>
	/// Tween toggle and activation direction.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Signed values, so the direction can act as a sign: -1 reverse, 0 toggle, 1 forward.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Tween enable conditions.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// These decide what a tween trigger does when its target object is disabled.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}

	/// <summary>
	/// Tween disable conditions.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Disable after the animation finishes playing in reverse.
		/// </summary>

		DisableAfterReverse = -1,

		/// <summary>
		/// Do not disable the GameObject after the tween animation is done playing.
		/// </summary>

		DoNotDisable = 0,

		/// <summary>
		/// Disable after the animation finishes playing in forward.
		/// </summary>

		DisableAfterForward = 1,
	}

	/// <summary>
	/// Additional trigger conditions.
	/// </summary>

	public enum Trigger
	{
		OnClick = 0,
		OnHover = 1,
		OnPress = 2,

		/// <summary>
		/// The True and False variants fire only on the matching state edge, while the plain forms
		/// fire on both.
		/// </summary>
		OnHoverTrue = 3,
		OnHoverFalse = 4,
		OnPressTrue = 5,
		OnPressFalse = 6,
		OnActivate = 7,
		OnActivateTrue = 8,
		OnActivateFalse = 9,
		OnDoubleClick = 10,
		OnSelect = 11,
		OnSelectTrue = 12,
		OnSelectFalse = 13,
	}
}
