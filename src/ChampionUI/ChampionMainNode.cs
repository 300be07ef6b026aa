/*
 * The cup rank screen's parts, taken by child index when it is built: the close and battle
 * buttons, and the label with the player's cup count.
 */
using FairyGUI;

namespace ChampionUI
{
	public class ChampionMainNode : GComponent
	{
		public GButton closeButton;
		public GButton battleBtn;
		public GTextField cupLabel;
		public const string URL = "ui://ch4mp100main";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			closeButton = (GButton)GetChildAt(0);
			battleBtn = (GButton)GetChildAt(1);
			cupLabel = (GTextField)GetChildAt(2);
		}
	}
}
