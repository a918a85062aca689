/*
 * Enumerations that set play direction, when to disable or enable an object around playback, and
 * which input event starts it.
 */
namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,
		Toggle  =  0,
		Forward =  1,
	}

	/// <summary>
	/// Values follow Direction: -1 disables after reverse, 1 after forward, and 0 never disables.
	/// </summary>
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}

	public enum Trigger
	{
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
