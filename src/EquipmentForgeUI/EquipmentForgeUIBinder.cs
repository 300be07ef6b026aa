/*
 * Maps each forge package item URL to its class, so FairyGUI builds those items as these types.
 */
using FairyGUI;

namespace EquipmentForgeUI
{
	public class EquipmentForgeUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(ForgeNode.URL, typeof(ForgeNode));
			UIObjectFactory.SetPackageItemExtension(ForgeTipsNode.URL, typeof(ForgeTipsNode));
			UIObjectFactory.SetPackageItemExtension(ForgeUpgradeNode.URL, typeof(ForgeUpgradeNode));
		}
	}
}
