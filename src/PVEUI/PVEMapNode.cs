/*
 * The chapter map: a close button and the list that PVEMapWindow fills with chapter cells.
 */
using FairyGUI;

namespace PVEUI
{
	public class PVEMapNode : GComponent
	{
		public GButton closeButton;
		public GList list;
		public float aniTime = 1f;
		public const string URL = "ui://pv3ui000mapn";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			closeButton = (GButton)GetChildAt(0);
			list = (GList)GetChildAt(1);
		}
	}
}
