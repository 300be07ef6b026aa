/*
 * The order chest reward popup: a title over the content node that holds the reward text.
 */
using FairyGUI;

namespace OrderChestUI
{
	public class OrdersChestRewardNode : GComponent
	{
		public GTextField title;
		public OrdersChestRewardContentNode contentNode;
		public const string URL = "ui://0rdch35t00";

		/// <summary>
		/// The "OrderChestUI" package and the binder must be in place first, or the cast fails.
		/// </summary>
		public static OrdersChestRewardNode CreateInstance()
		{
			return (OrdersChestRewardNode)UIPackage.CreateObject("OrderChestUI", "OrdersChestRewardNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			title = (GTextField)GetChildAt(0);
			contentNode = (OrdersChestRewardContentNode)GetChildAt(1);
		}
	}
}
