/*
 * The decoration screen: a close button and the list of working mines.
 */
using FairyGUI;

namespace SetDecorationUI
{
	public class SetDecorationNode : GComponent
	{
		public GButton closeButton;
		public GList mantoList;
		public const string URL = "ui://sd1a1000main";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			closeButton = (GButton)GetChildAt(0);
			mantoList = (GList)GetChildAt(1);
		}
	}
}
