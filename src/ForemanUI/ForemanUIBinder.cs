/*
 * Maps the five ForemanUI package item URLs to their classes. FairyGUI then builds those items,
 * nested cells and button rows included, as these types.
 */
using FairyGUI;

namespace ForemanUI
{
	public class ForemanUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(ForemanNode.URL, typeof(ForemanNode));
			UIObjectFactory.SetPackageItemExtension(ForemanCellNode.URL, typeof(ForemanCellNode));
			UIObjectFactory.SetPackageItemExtension(ForemanCurrentNode.URL, typeof(ForemanCurrentNode));
			UIObjectFactory.SetPackageItemExtension(ForemanButtons.URL, typeof(ForemanButtons));
			UIObjectFactory.SetPackageItemExtension(GetForemanNode.URL, typeof(GetForemanNode));
		}
	}
}
