/*
 * Window body with a close button as child 0 and the piece panel as child 1;
 * CowboyPackUIBinder.BindAll must run first for CreateInstance's cast to succeed.
 */
using FairyGUI;

namespace CowboyPackUI
{
	public class CowboyPieceWindowNode : GComponent
	{
		public GButton closeButton;
		public CowboyPieceNode mainNode;
		public const string URL = "ui://cwbp4k2uc4";

		public static CowboyPieceWindowNode CreateInstance()
		{
			return (CowboyPieceWindowNode)UIPackage.CreateObject("CowboyPackUI", "CowboyPieceWindowNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			closeButton = (GButton)GetChildAt(0);
			mainNode = (CowboyPieceNode)GetChildAt(1);
		}
	}
}
