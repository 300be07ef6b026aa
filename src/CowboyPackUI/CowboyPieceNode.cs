/*
 * Wraps the piece panel: child 0 is the title text and child 1 is the hire button.
 */
using FairyGUI;

namespace CowboyPackUI
{
	public class CowboyPieceNode : GComponent
	{
		public GTextField title;
		public GButton hireBtn;
		public const string URL = "ui://cwbp4k2uc5";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			title = (GTextField)GetChildAt(0);
			hireBtn = (GButton)GetChildAt(1);
		}
	}
}
