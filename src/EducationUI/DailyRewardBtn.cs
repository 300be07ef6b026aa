/*
 * Its only click handler posts the daily rewards guide step and opens nothing itself; child 0 is
 * kept in guideTouch.
 */
using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// The daily bonus button of the main screen.
	/// </summary>
	public class DailyRewardBtn : GButton
	{
		public GGraph guideTouch;
		public const string URL = "ui://i5c3g3lsavd9adimk";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			guideTouch = (GGraph)GetChildAt(0);
			onClick.Add(() => NotificationCenter.Default.Post(GuideNotification.GuideStepInTouchDailyRewardsButtonNotification, this, null));
		}
	}
}
