/*
 * Content of the contributions popup: it binds title, text and close button by child index, so the
 * package layout must keep that order.
 */
using FairyGUI;

namespace TrainOrdersUI
{
	public class ContributionsNode : GComponent
	{
		public GTextField title;
		public GTextField contributionsLabel;
		public GButton closeButton;
		public const string URL = "ui://tr41n0rda4";

		public static ContributionsNode CreateInstance()
		{
			return (ContributionsNode)UIPackage.CreateObject("TrainOrdersUI", "ContributionsNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			title = (GTextField)GetChildAt(0);
			contributionsLabel = (GTextField)GetChildAt(1);
			closeButton = (GButton)GetChildAt(2);
		}
	}
}
