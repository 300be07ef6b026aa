/*
 * Makes FairyGUI build both node classes for their URLs; call before creating either.
 */
using FairyGUI;

namespace SpeedUpPropsUI
{
	public class SpeedUpPropsUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(SpeedUpPropsNode.URL, typeof(SpeedUpPropsNode));
			UIObjectFactory.SetPackageItemExtension(SpeedUpPropsCellNode.URL, typeof(SpeedUpPropsCellNode));
		}
	}
}
