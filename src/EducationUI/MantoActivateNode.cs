using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// A working mine: its miner and its foreman's place.
	/// </summary>
	public class MantoActivateNode : GComponent
	{
		public ForemanHireButton foremanAddButton;
		public GGraph minerNode;
		public const string URL = "ui://i5c3g3lsc3lw1w";

		const float AppearTime = 1f;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			foremanAddButton = (ForemanHireButton)GetChildAt(0);
			minerNode = (GGraph)GetChildAt(1);
		}

		public void Reload(int mantoId)
		{
			ForemanData foreman = DataHandler<ForemanDataHandler>.Instance.GetForemanByMantoId(mantoId);
			foremanAddButton.title = foreman == null ? Common.LocalizedStringForKey("manto_hire") : Common.LocalizedStringForKey("manto_foreman") + " " + foreman.Id;
		}

		/// <summary>
		/// The miner of a newly opened mine comes in; the cell counts as guide-unlocked meanwhile.
		/// </summary>
		public void GuidePlayAppearAnimation()
		{
			var cell = parent as MantoCellNode;
			if (cell != null)
			{
				cell.isGuideUnlocked = true;
			}
			minerNode.visible = false;
			Timers.inst.Add(AppearTime, 1, param =>
			{
				minerNode.visible = true;
				if (cell != null)
				{
					cell.isGuideUnlocked = false;
				}
				NotificationCenter.Default.Post(GuideNotification.GuideStepInMantoUnlockAniEndNotification, this, cell == null ? null : cell.data);
			});
		}
	}
}
