/*
 * Makes objects created from the two button URLs come out as these classes.
 */
using FairyGUI;

namespace ButtonUI
{
	public class ButtonUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(OrangeButton14.URL, typeof(OrangeButton14));
			UIObjectFactory.SetPackageItemExtension(SmallUpgradeButton.URL, typeof(SmallUpgradeButton));
		}
	}
}
