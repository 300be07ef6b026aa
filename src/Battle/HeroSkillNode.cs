/*
 * Holds the hero skill button and its state; BattleNode sets the state and grays the button unless
 * it is Ready.
 */
using FairyGUI;

namespace Battle
{
	public class HeroSkillNode : GComponent
	{
		public GButton heroSkillBtn;
		public HeroSkillNodeStatus status;
		public const string URL = "ui://b4tt1e00hero";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			heroSkillBtn = (GButton)GetChildAt(0);
		}
	}
}
