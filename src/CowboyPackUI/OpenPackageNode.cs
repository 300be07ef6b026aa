/*
 * Typed access to the pack-opening panel. CreateInstance builds it from the CowboyPackUI package,
 * and ConstructFromXML binds its label and two buttons by child index, so the package's child
 * order must match.
 */
using FairyGUI;

namespace CowboyPackUI
{
	public class OpenPackageNode : GComponent
	{
		public GTextField contentLabel;
		public GButton closeButton;
		public GButton openPackageBtn;
		public const string URL = "ui://cwbp4k2uc3";

		public static OpenPackageNode CreateInstance()
		{
			return (OpenPackageNode)UIPackage.CreateObject("CowboyPackUI", "OpenPackageNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			contentLabel = (GTextField)GetChildAt(0);
			closeButton = (GButton)GetChildAt(1);
			openPackageBtn = (GButton)GetChildAt(2);
		}
	}
}
