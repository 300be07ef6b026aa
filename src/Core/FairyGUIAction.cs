using DG.Tweening;
using FairyGUI;

/// <summary>
/// Tweens tied to a UI object, so that they can be found and killed through it.
/// </summary>
public static class FairyGUIAction
{
	public static Sequence CreateSequence(GObject target, UpdateType updateType = UpdateType.Normal, bool isIndependentUpdate = false)
	{
		return DOTween.Sequence().SetTarget(target).SetUpdate(updateType, isIndependentUpdate);
	}
}
