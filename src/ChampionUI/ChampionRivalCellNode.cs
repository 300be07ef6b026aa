/*
 * One rival row: the name label and the fight button, which ChampionRivalWindow wires to fight
 * that rival.
 */
using FairyGUI;

namespace ChampionUI
{
	public class ChampionRivalCellNode : GComponent
	{
		public GTextField nameLabel;
		public GButton fightingBtn;
		public const string URL = "ui://ch4mp100cell";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			nameLabel = (GTextField)GetChildAt(0);
			fightingBtn = (GButton)GetChildAt(1);
		}
	}
}
