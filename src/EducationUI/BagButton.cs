using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// The entry of the bag: opens the backpack window.
	/// </summary>
	public class BagButton : GButton
	{
		public GGraph guideTouch;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			guideTouch = (GGraph)GetChildAt(0);
			onClick.Add(() =>
			{
				PopupManager.Instance.ShowWindow(new BackpackUI.BackpackWindow());
				NotificationCenter.Default.Post(GuideNotification.GuideStepInTouchBagToDecorationNotification, this, null);
			});
		}
	}
}
