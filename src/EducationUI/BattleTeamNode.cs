using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// The team on the battle ground: a tap opens the team's equipment.
	/// </summary>
	public class BattleTeamNode : GComponent
	{
		public const string URL = "ui://i5c3g3lshyyhtadiof";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			onClick.Add(OnClickTeam);
		}

		void OnClickTeam()
		{
			PopupManager.Instance.ShowWindow(new BattlePrepareEquipWindow());
			NotificationCenter.Default.Post(GuideNotification.GuideClickTeamNodeNotification, this, null);
		}
	}
}
