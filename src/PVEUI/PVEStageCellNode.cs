/*
 * A stage cell of the adventure list; PVEAdventureWindow sets stageId and names it "stage" plus
 * the id.
 */
using FairyGUI;

namespace PVEUI
{
	public class PVEStageCellNode : GComponent
	{
		public GButton bg;
		public GGraph guideTouchNode;
		public int stageId;
		public const string URL = "ui://pv3ui000stag";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GButton)GetChildAt(0);
			guideTouchNode = (GGraph)GetChildAt(1);
		}
	}
}
