/*
 * After construction, this batch-size button exposes its first child, a graph, as guideTouchNode.
 */
using FairyGUI;

namespace EducationUI
{
	public class OrderCompleteCountSelectedBtn : GButton
	{
		public GGraph guideTouchNode;
		public const string URL = "ui://i5c3g3ls9tz3tadit4";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			guideTouchNode = (GGraph)GetChildAt(0);
		}
	}
}
