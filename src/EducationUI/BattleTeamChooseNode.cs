/*
 * Holds the close, duel and upgrade buttons of the team screen, taken from children 0 to 2 when it
 * is built from XML.
 */
using FairyGUI;

namespace EducationUI
{
	public class BattleTeamChooseNode : GComponent
	{
		public GButton closeButton;
		public GButton duleBtn;
		public UpgradeBtn upgradeBtn;
		public const string URL = "ui://i5c3g3lsz4x3tadiqn";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			closeButton = (GButton)GetChildAt(0);
			duleBtn = (GButton)GetChildAt(1);
			upgradeBtn = (UpgradeBtn)GetChildAt(2);
		}
	}
}
