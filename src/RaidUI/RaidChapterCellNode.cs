/*
 * A raid chapter cell: the button that starts the chapter's battle and a graph for the guide.
 */
using FairyGUI;

namespace RaidUI
{
	public class RaidChapterCellNode : GComponent
	{
		public GButton bg;
		public GGraph guideTouchNode;
		public const string URL = "ui://rd1a1000cell";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GButton)GetChildAt(0);
			guideTouchNode = (GGraph)GetChildAt(1);
		}
	}
}
