/*
 * Shows the cell of the mine whose id is kept in data, switching the status controller between the
 * locked, unlocked and activate pages. A tap on the lock node or the unlocked node moves the mine
 * one step forward (unlock, then activate), reloads the cell and posts a guide notification. The
 * hire button opens the foreman window.
 */
using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// The cell of one mine in the mine list; its data holds the mine's id. Locked, it offers the
	/// unlock for its cost; unlocked, its TNT; working, its foreman.
	/// </summary>
	public class MantoCellNode : GComponent
	{
		public Controller status;
		public MantoActivateNode activateNode;
		public GGraph guideTouchTNTNode;
		public GGraph guideTouchNode;
		public MantoLockNode lockNode;
		public MantoUnlockedNode unlockedNode;
		public GGraph guideTouchUnlockNode;
		/// <summary>
		/// The mine's appear animation sets this for as long as it runs and clears it when it ends.
		/// </summary>
		public bool isGuideUnlocked;
		public const string URL = "ui://i5c3g3lswyik1i";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
			activateNode = (MantoActivateNode)GetChildAt(0);
			guideTouchTNTNode = (GGraph)GetChildAt(1);
			guideTouchNode = (GGraph)GetChildAt(2);
			lockNode = (MantoLockNode)GetChildAt(3);
			unlockedNode = (MantoUnlockedNode)GetChildAt(4);
			guideTouchUnlockNode = (GGraph)GetChildAt(5);

			unlockedNode.onClick.Add(TouchUnlocked);
			lockNode.onClick.Add(TouchUnlocked);
			activateNode.foremanAddButton.onClick.Add(context =>
			{
				// Stops the hire tap from reaching the activate node, whose own tap collects ore.
				context.StopPropagation();
				TouchForeman();
			});
		}

		public MantoData MantoData
		{
			// Read from the handler's cache on every access, so data must hold the mine's int id.
			get { return DataHandler<MantoDataHandler>.Instance.GetCacheData((int)data); }
		}

		public void Reload()
		{
			var mantoData = MantoData;
			if (mantoData.Status == MantoStatus.Locked)
			{
				status.selectedPage = "locked";
				var cost = ConfigHandler<CostDataHandler>.Instance.GetFirstCost(mantoData.unlockCostId);
				// For example, a first cost of 100 with key K shows "100 K". When there is no
				// cost, the text is empty.
				lockNode.costNode.costText.text = cost == null ? string.Empty : cost.Count + " " + cost.Key;
				unlockedNode.title = Common.LocalizedStringForKey("manto_unlock");
			}
			else if (mantoData.Status == MantoStatus.Unlocked)
			{
				status.selectedPage = "unlocked";
				unlockedNode.title = Common.LocalizedStringForKey("manto_tnt");
			}
			else
			{
				status.selectedPage = "activate";
				activateNode.Reload(mantoData.id);
			}
		}

		void TouchUnlocked()
		{
			var handler = DataHandler<MantoDataHandler>.Instance;
			var mantoData = MantoData;
			if (mantoData.Status == MantoStatus.Locked)
			{
				ServerErrorCode code = handler.UnlockManto(mantoData.id);
				// A failed unlock leaves the cell unchanged: no reload and no guide post.
				if (code != ServerErrorCode.NO_ERROR)
				{
					return;
				}
				Reload();
				NotificationCenter.Default.Post(GuideNotification.GuideStepInTouchMantoUnlockButtonNotification, this, mantoData.id);
			}
			else if (mantoData.Status == MantoStatus.Unlocked)
			{
				handler.ActivateManto(mantoData.id);
				// The reload chooses the page from the status the mine has after activation.
				Reload();
				NotificationCenter.Default.Post(GuideNotification.GuideStepInMantoUnlockEndNotification, this, mantoData.id);
			}
		}

		void TouchForeman()
		{
			PopupManager.Instance.ShowWindow(new ForemanWindow((int)data));
		}
	}
}
