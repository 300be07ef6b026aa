using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// A working mine: its miner digs ore while the main screen lets mines produce, its foreman
	/// collects the dug ore now and then, and a tap collects it at once.
	/// </summary>
	public class MantoActivateNode : GComponent
	{
		public ForemanHireButton foremanAddButton;
		public GGraph minerNode;
		public ForemanNode foremanNode;
		/// <summary>
		/// Its tap goes on to the node, which collects the ore.
		/// </summary>
		public GButton collectBtn;
		public const string URL = "ui://i5c3g3lsc3lw1w";

		const float AppearTime = 1f;
		const float DigTime = 1f;
		const float CollectTime = 5f;
		int _mantoId;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			foremanAddButton = (ForemanHireButton)GetChildAt(0);
			minerNode = (GGraph)GetChildAt(1);
			foremanNode = (ForemanNode)GetChildAt(2);
			collectBtn = (GButton)GetChildAt(3);

			onClick.Add(TouchOre);
		}

		public void Reload(int mantoId)
		{
			_mantoId = mantoId;
			ForemanData foreman = DataHandler<ForemanDataHandler>.Instance.GetForemanByMantoId(mantoId);
			foremanAddButton.title = foreman == null ? Common.LocalizedStringForKey("manto_hire") : Common.LocalizedStringForKey("manto_foreman") + " " + foreman.Id;
			foremanNode.Reload(mantoId);
			GuideReloadProductAnimation();
		}

		/// <summary>
		/// Starts the miner's digging and the foreman's collecting again from the beginning.
		/// </summary>
		public void GuideReloadProductAnimation()
		{
			Timers.inst.Remove(Dig);
			Timers.inst.Remove(AutoCollect);
			Timers.inst.Add(DigTime, 0, Dig);
			Timers.inst.Add(CollectTime, 0, AutoCollect);
		}

		void Dig(object param)
		{
			if (EducationNode.educationNode != null && EducationNode.educationNode.canProduct)
			{
				DataHandler<MantoDataHandler>.Instance.ProduceOre(_mantoId);
			}
		}

		void AutoCollect(object param)
		{
			if (DataHandler<ForemanDataHandler>.Instance.GetForemanByMantoId(_mantoId) != null)
			{
				DataHandler<MantoDataHandler>.Instance.CollectOre(_mantoId);
			}
		}

		void TouchOre()
		{
			DataHandler<MantoDataHandler>.Instance.CollectOre(_mantoId);
			NotificationCenter.Default.Post(GuideNotification.GuideStepInMantoCollectOreNotification, this, _mantoId);
		}

		public override void Dispose()
		{
			Timers.inst.Remove(Dig);
			Timers.inst.Remove(AutoCollect);
			base.Dispose();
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
