/*
 * Tells FairyGUI to build the item at DailyQuestsNode.URL as a DailyQuestsNode.
 */
using FairyGUI;

namespace DailyQuestsUI
{
	public class DailyQuestsUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(DailyQuestsNode.URL, typeof(DailyQuestsNode));
		}
	}
}
