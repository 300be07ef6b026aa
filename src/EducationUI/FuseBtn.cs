using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// The furnace: it opens the fuse mode of the trade page.
	/// </summary>
	public class FuseBtn : GButton
	{
		public const string URL = "ui://i5c3g3lsjjhdadiio";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			onClick.Add(() =>
			{
				TradeGroundNode.ShowTradePage("fuse");
				NotificationCenter.Default.Post(GuideNotification.GuideStepInTouchFuseButtonNotification, this, null);
			});
		}
	}
}
