/*
 * Makes objects created from the two alliance URLs come out as these classes; call it before
 * creating them.
 */
using FairyGUI;

namespace AllianceUI
{
	public class AllianceUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(AllianceCreateNode.URL, typeof(AllianceCreateNode));
			UIObjectFactory.SetPackageItemExtension(AllianceCreateTypeNode.URL, typeof(AllianceCreateTypeNode));
		}
	}
}
