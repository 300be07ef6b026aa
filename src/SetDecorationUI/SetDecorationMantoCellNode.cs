/*
 * A mine cell of the decoration list; SetDecorationWindow sets mantoId, which the cell's button
 * reads on click.
 */
using FairyGUI;

namespace SetDecorationUI
{
	public class SetDecorationMantoCellNode : GComponent
	{
		public GButton bg;
		public GGraph guideTouchNode;
		public int mantoId;
		public const string URL = "ui://sd1a1000cell";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GButton)GetChildAt(0);
			guideTouchNode = (GGraph)GetChildAt(1);
		}
	}
}
