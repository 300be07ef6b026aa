/*
 * Registers the guide layer, dialogue box and gesture classes, so objects created from those URLs
 * come back as these types.
 */
using FairyGUI;

namespace GuideUI
{
	public class GuideUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(GuideNodeLayer.URL, typeof(GuideNodeLayer));
			UIObjectFactory.SetPackageItemExtension(NPCDialogNode.URL, typeof(NPCDialogNode));
			UIObjectFactory.SetPackageItemExtension(GuideGestureNode.URL, typeof(GuideGestureNode));
		}
	}
}
