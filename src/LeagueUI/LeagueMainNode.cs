/*
 * The league screen: a close button and the list that LeagueMainWindow fills with enemy cells.
 */
using FairyGUI;

namespace LeagueUI
{
	public class LeagueMainNode : GComponent
	{
		public GButton closeButton;
		public GList list;
		public const string URL = "ui://l3agu300main";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			closeButton = (GButton)GetChildAt(0);
			list = (GList)GetChildAt(1);
		}
	}
}
