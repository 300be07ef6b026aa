/*
 * A button that keeps its first child, a graph, in bg once built from XML.
 */
using FairyGUI;

namespace EducationUI
{
	public class BattlePrepareSelectButton : GButton
	{
		public GGraph bg;
		public const string URL = "ui://i5c3g3lse7qs5u";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GGraph)GetChildAt(0);
		}
	}
}
