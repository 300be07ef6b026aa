/*
 * Exposes the first child of this button as a graph for guide touches. It adds no click handling.
 */
using FairyGUI;

namespace EducationUI
{
	public class ForemanHireButton : GButton
	{
		public GGraph guideTouchNode;
		public const string URL = "ui://i5c3g3lsc3tsadien";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			guideTouchNode = (GGraph)GetChildAt(0);
		}
	}
}
