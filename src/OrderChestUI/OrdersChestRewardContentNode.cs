/*
 * The content of the chest reward popup: the reward text and the close button.
 */
using FairyGUI;

namespace OrderChestUI
{
	public class OrdersChestRewardContentNode : GComponent
	{
		public GTextField rewardLabel;
		public GButton closeButton;
		public const string URL = "ui://0rdch35t01";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			rewardLabel = (GTextField)GetChildAt(0);
			closeButton = (GButton)GetChildAt(1);
		}
	}
}
