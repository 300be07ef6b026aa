/*
 * Each tap shows a new CowboyWindow first and then posts the cowboy-button guide step; child 0 is
 * kept in guideTouch.
 */
using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// The entry of the cowboys: opens the cowboy window.
	/// </summary>
	public class CowboyBtn : GButton
	{
		public GGraph guideTouch;
		public const string URL = "ui://i5c3g3lso69ttadirn";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			guideTouch = (GGraph)GetChildAt(0);
			onClick.Add(() =>
			{
				PopupManager.Instance.ShowWindow(new CowboyWindow());
				NotificationCenter.Default.Post(GuideNotification.GuideStepInTouchCowboyBtnNotification, this, null);
			});
		}
	}
}
