/*
 * Holds the shoot button and the hero skill, children 0 and 1; BattleNode listens on both buttons
 * for volleys and for the hero skill.
 */
using FairyGUI;

namespace Battle
{
	public class ShootAndSkillNode : GComponent
	{
		public GButton shootButton;
		public HeroSkillNode heroSkillNode;
		public const string URL = "ui://b4tt1e00shoo";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			shootButton = (GButton)GetChildAt(0);
			heroSkillNode = (HeroSkillNode)GetChildAt(1);
		}
	}
}
