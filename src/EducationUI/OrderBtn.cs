using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// The order board: it opens the orders of the trade page.
	/// </summary>
	public class OrderBtn : GButton
	{
		public GGraph guideTouch;
		public const string URL = "ui://i5c3g3lspqg09y";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			guideTouch = (GGraph)GetChildAt(0);
			onClick.Add(() =>
			{
				TradeGroundNode.ShowTradePage("trade");
				NotificationCenter.Default.Post(GuideNotification.GuideStepInTouchOrderBoardButtonNotification, this, null);
			});
		}
	}
}
