/*
 * Registers all five PVEUI node classes; PVEAdventureWindow calls it before creating its node, and
 * PVEMapWindow relies on that.
 */
using FairyGUI;

namespace PVEUI
{
	public class PVEUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(PVEAdventureNode.URL, typeof(PVEAdventureNode));
			UIObjectFactory.SetPackageItemExtension(PVECheckpointNode.URL, typeof(PVECheckpointNode));
			UIObjectFactory.SetPackageItemExtension(PVEStageCellNode.URL, typeof(PVEStageCellNode));
			UIObjectFactory.SetPackageItemExtension(PVEMapNode.URL, typeof(PVEMapNode));
			UIObjectFactory.SetPackageItemExtension(PVEMapCellNode.URL, typeof(PVEMapCellNode));
		}
	}
}
