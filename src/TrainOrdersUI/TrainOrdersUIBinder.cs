/*
 * Registers all five TrainOrdersUI classes so that created and nested objects get those types;
 * TrainOrdersWindow calls it after adding the package.
 */
using FairyGUI;

namespace TrainOrdersUI
{
	public class TrainOrdersUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(TrainOrdersNode.URL, typeof(TrainOrdersNode));
			UIObjectFactory.SetPackageItemExtension(TrainOrdersContentNode.URL, typeof(TrainOrdersContentNode));
			UIObjectFactory.SetPackageItemExtension(TrainOrdersTopNode.URL, typeof(TrainOrdersTopNode));
			UIObjectFactory.SetPackageItemExtension(TrainOrdersCellNode.URL, typeof(TrainOrdersCellNode));
			UIObjectFactory.SetPackageItemExtension(ContributionsNode.URL, typeof(ContributionsNode));
		}
	}
}
