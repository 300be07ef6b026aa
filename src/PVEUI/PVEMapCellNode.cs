/*
 * A chapter cell of the map; PVEMapWindow sets chapterId and names the cell "chapter" plus that
 * id.
 */
using FairyGUI;

namespace PVEUI
{
	public class PVEMapCellNode : GComponent
	{
		public GButton bg;
		public GGraph guideNode;
		public int chapterId;
		public const string URL = "ui://pv3ui000mcel";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GButton)GetChildAt(0);
			guideNode = (GGraph)GetChildAt(1);
		}
	}
}
