/*
 * Shows one mine's foremen: the assigned one, and a list of free ones sorted by grade. Reload
 * reads the handler for the mine in mantoId, so mantoId must be set before it runs. Reload sets
 * the list's item count, and FairyGUI then calls RenderCell for each index. Assign, hire and
 * improve go through ForemanDataHandler. Assign and hire call Reload afterwards, so the view
 * follows the data.
 */
using FairyGUI;
using GameLib.NotificationCenter;

namespace ForemanUI
{
	/// <summary>
	/// The foremen of one mine: the one who works there, the free ones that can be assigned to it,
	/// and the hiring of a new one.
	/// </summary>
	public class ForemanNode : GComponent
	{
		public GButton closeButton;
		public GButton hireButton;
		public GGraph guideTouch;
		public GList activeList;
		public ForemanCurrentNode currentNode;
		/// <summary>
		/// Id of the mine shown; it is read by Reload and by every button handler.
		/// </summary>
		public int mantoId;
		public const string URL = "ui://fm7r2x0an0";

		public static ForemanNode CreateInstance()
		{
			return (ForemanNode)UIPackage.CreateObject("ForemanUI", "ForemanNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			closeButton = (GButton)GetChildAt(0);
			hireButton = (GButton)GetChildAt(1);
			guideTouch = (GGraph)GetChildAt(2);
			activeList = (GList)GetChildAt(3);
			currentNode = (ForemanCurrentNode)GetChildAt(4);

			// Setting numItems in Reload invokes this renderer once per index.
			activeList.itemRenderer = RenderCell;
			hireButton.onClick.Add(TouchHire);
			currentNode.currentButtons.improveBtn.onClick.Add(TouchImprove);
		}

		public void Reload()
		{
			var current = DataHandler<ForemanDataHandler>.Instance.GetForemanByMantoId(mantoId);
			// The current-foreman block is hidden when the mine has no foreman.
			currentNode.visible = current != null;
			if (current != null)
			{
				currentNode.title.text = Common.LocalizedStringForKey("manto_foreman") + " " + current.Id + " Lv." + current.Level;
			}
			activeList.numItems = FreeForemans().Count;
		}

		/// <summary>
		/// The free foremen, best grade first.
		/// </summary>
		System.Collections.Generic.List<ForemanData> FreeForemans()
		{
			var foremans = DataHandler<ForemanDataHandler>.Instance.GetFreeForemans();
			// The negated compare sorts by descending grade, so grades 3, 1, 2 come out as 3, 2,
			// 1.
			foremans.Sort((x, y) => -x.Grade.CompareTo(y.Grade));
			return foremans;
		}

		void RenderCell(int index, GObject item)
		{
			var cell = (ForemanCellNode)item;
			// The free list is fetched and sorted again for each cell. Indexes match the count
			// taken in Reload only while the data is unchanged between the two calls.
			var foreman = FreeForemans()[index];
			// GetForemanCellNode matches cells on this id.
			cell.data = foreman.Id;
			cell.name = "foreman" + foreman.Id;
			cell.title.text = Common.LocalizedStringForKey("manto_foreman") + " " + foreman.Id + " Lv." + foreman.Level;
			// Pooled cells are reused, so the old assign handler is cleared before this foreman's
			// is added. Otherwise one click would assign several foremen.
			cell.foremanButtons.assignButton.onClick.Clear();
			cell.foremanButtons.assignButton.onClick.Add(() => TouchAssign(foreman.Id));
		}

		public ForemanCellNode GetMantoFirstCellNode()
		{
			return activeList.numChildren > 0 ? (ForemanCellNode)activeList.GetChildAt(0) : null;
		}

		public ForemanCellNode GetForemanCellNode(ForemanData foremanData)
		{
			for (int i = 0; i < activeList.numChildren; i++)
			{
				var cell = (ForemanCellNode)activeList.GetChildAt(i);
				// Returns null when no listed cell holds that foreman's id.
				if ((int)cell.data == foremanData.Id)
				{
					return cell;
				}
			}
			return null;
		}

		void TouchAssign(int foremanId)
		{
			DataHandler<ForemanDataHandler>.Instance.AssignForeman(foremanId, mantoId);
			Reload();
			// The education view is refreshed only when its static instance exists.
			if (EducationUI.EducationNode.educationNode != null)
			{
				EducationUI.EducationNode.educationNode.mantoNode.ReloadTestUI();
			}
			// The assigned foreman's id reaches guide listeners as userInfo.
			NotificationCenter.Default.Post(GuideNotification.GuideStepInTouchForemanAssignButtonNotification, this, foremanId);
		}

		void TouchImprove()
		{
			var current = DataHandler<ForemanDataHandler>.Instance.GetForemanByMantoId(mantoId);
			// No window opens when the mine has no foreman.
			if (current != null)
			{
				PopupManager.Instance.ShowWindow(new CowboyPromoteWindow(current));
			}
		}

		void TouchHire()
		{
			var foreman = DataHandler<ForemanDataHandler>.Instance.HireForeman();
			Reload();
			// Reload runs before the popup, so the list behind it already reflects the hire.
			PopupManager.Instance.ShowWindow(new GetForemanWindow(foreman));
		}
	}
}
