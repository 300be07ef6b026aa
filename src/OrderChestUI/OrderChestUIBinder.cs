/*
 * Registers both reward node classes of the order chest, so CreateInstance returns them typed.
 */
using FairyGUI;

namespace OrderChestUI
{
	public class OrderChestUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(OrdersChestRewardNode.URL, typeof(OrdersChestRewardNode));
			UIObjectFactory.SetPackageItemExtension(OrdersChestRewardContentNode.URL, typeof(OrdersChestRewardContentNode));
		}
	}
}
