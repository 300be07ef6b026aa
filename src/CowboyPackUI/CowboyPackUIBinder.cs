/*
 * Registers each custom component class against its package URL, so that UIPackage.CreateObject
 * and child construction build the typed classes. It must run before any of those objects is
 * created, which is why the windows call it right after AddPackage.
 */
using FairyGUI;

namespace CowboyPackUI
{
	public class CowboyPackUIBinder
	{
		public static void BindAll()
		{
			// Each window calls BindAll again, which registers the same mappings once more.
			UIObjectFactory.SetPackageItemExtension(CowboyNode.URL, typeof(CowboyNode));
			UIObjectFactory.SetPackageItemExtension(OpenPackageNode.URL, typeof(OpenPackageNode));
			UIObjectFactory.SetPackageItemExtension(CowboyPieceWindowNode.URL, typeof(CowboyPieceWindowNode));
			UIObjectFactory.SetPackageItemExtension(CowboyPieceNode.URL, typeof(CowboyPieceNode));
			UIObjectFactory.SetPackageItemExtension(CowboyListNode.URL, typeof(CowboyListNode));
			UIObjectFactory.SetPackageItemExtension(HiredCellNode.URL, typeof(HiredCellNode));
			UIObjectFactory.SetPackageItemExtension(CowboyPromoteNode.URL, typeof(CowboyPromoteNode));
			UIObjectFactory.SetPackageItemExtension(CowboyPromoteTitleNode.URL, typeof(CowboyPromoteTitleNode));
			UIObjectFactory.SetPackageItemExtension(CowboyUpgradeLevelNode.URL, typeof(CowboyUpgradeLevelNode));
			UIObjectFactory.SetPackageItemExtension(HiredNode.URL, typeof(HiredNode));
			UIObjectFactory.SetPackageItemExtension(UseEggNode.URL, typeof(UseEggNode));
			UIObjectFactory.SetPackageItemExtension(FoodNode.URL, typeof(FoodNode));
		}
	}
}
