/// <summary>
/// Animations that PopupManager plays once nothing else is in front.
/// </summary>
public enum AnimationOption
{
	GuideUnlockSystem,
}
