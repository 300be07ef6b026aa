/*
 * After construction from XML, this button exposes its first child, a graph, as guideTouch.
 */
using FairyGUI;

namespace EducationUI
{
	public class OrderBtn : GButton
	{
		public GGraph guideTouch;
		public const string URL = "ui://i5c3g3lspqg09y";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			guideTouch = (GGraph)GetChildAt(0);
		}
	}
}
