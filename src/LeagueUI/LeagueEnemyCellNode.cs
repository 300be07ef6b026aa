/*
 * One enemy row of the league list: the enemy's name and the button that starts its battle.
 */
using FairyGUI;

namespace LeagueUI
{
	public class LeagueEnemyCellNode : GComponent
	{
		public GTextField nameLabel;
		public GButton battleButton;
		public const string URL = "ui://l3agu300cell";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			nameLabel = (GTextField)GetChildAt(0);
			battleButton = (GButton)GetChildAt(1);
		}
	}
}
