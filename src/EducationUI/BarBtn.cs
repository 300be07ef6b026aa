using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// The bar building: a tap shows the list of battles on the battle tab.
	/// </summary>
	public class BarBtn : GButton
	{
		public GGraph touchGraph;
		public const string URL = "ui://i5c3g3lstqr08x";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			touchGraph = (GGraph)GetChildAt(1);
			onClick.Add(OnClickBar);
		}

		void OnClickBar()
		{
			EducationNode.educationNode.battlePrepareNode.Tab = BattlePrepareNodeTab.BattleEntrance;
			NotificationCenter.Default.Post(GuideNotification.EducationBattleTabChangeNotification, this, null);
			NotificationCenter.Default.Post(GuideNotification.GuideStepInBattleBarButtonNotification, this, null);
		}
	}
}
