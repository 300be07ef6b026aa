/*
 * Registers the three Champion component classes; ChampionMainWindow calls it after adding the
 * package and before creating its node.
 */
using FairyGUI;

namespace ChampionUI
{
	public class ChampionUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(ChampionMainNode.URL, typeof(ChampionMainNode));
			UIObjectFactory.SetPackageItemExtension(ChampionRivalNode.URL, typeof(ChampionRivalNode));
			UIObjectFactory.SetPackageItemExtension(ChampionRivalCellNode.URL, typeof(ChampionRivalCellNode));
		}
	}
}
