using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The battle ground: the bar building (opens the list of battles) and the team.
	/// </summary>
	public class BattlePrepareGroundNode : GComponent
	{
		public BarBtn barBuildingBtn;
		public BattleTeamNode teamNode;
		public const string URL = "ui://i5c3g3lse7qs5x";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			barBuildingBtn = (BarBtn)GetChildAt(0);
			teamNode = (BattleTeamNode)GetChildAt(1);
		}
	}
}
