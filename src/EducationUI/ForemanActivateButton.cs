/*
 * Exposes the button's background loader and guide touch graph, taken from child slots 0 and 1 at
 * construction. It adds no click handling.
 */
using FairyGUI;

namespace EducationUI
{
	public class ForemanActivateButton : GButton
	{
		public GLoader background;
		public GGraph guideTouchNode;
		public const string URL = "ui://i5c3g3lsfskact";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			background = (GLoader)GetChildAt(0);
			guideTouchNode = (GGraph)GetChildAt(1);
		}
	}
}
