using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// The furnace of the trading post: its button opens the fuse mode of the trade page.
	/// </summary>
	public class TradeFuseNode : GComponent
	{
		public FuseBtn fuseButton;
		public const string URL = "ui://i5c3g3lste2yadijo";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			fuseButton = (FuseBtn)GetChildAt(0);
			fuseButton.onClick.Add(() =>
			{
				TradeGroundNode.ShowTradePage("fuse");
				NotificationCenter.Default.Post(GuideNotification.GuideStepInTouchFuseButtonNotification, this, null);
			});
		}
	}
}
