/*
 * The rivals screen's close button and the list that ChampionRivalWindow fills with one
 * ChampionRivalCellNode per rival.
 */
using FairyGUI;

namespace ChampionUI
{
	public class ChampionRivalNode : GComponent
	{
		public GButton closeButton;
		public GList list;
		public const string URL = "ui://ch4mp100riva";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			closeButton = (GButton)GetChildAt(0);
			list = (GList)GetChildAt(1);
		}
	}
}
