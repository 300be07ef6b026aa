using DG.Tweening;
using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The mines page: the list of mine cells (MantoCellNode, each with its mine's id as data).
	/// </summary>
	public class MantoNode : GComponent
	{
		public GList list;
		/// <summary>
		/// The mine a foreman's speed-up guide opened, 0 when none.
		/// </summary>
		public int guideMantoId;
		public const string URL = "ui://i5c3g3lsgwnt6";

		const float ScrollTime = 0.3f;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			list = (GList)GetChildAt(0);
			list.itemRenderer = RenderCell;
			list.numItems = MantoIds().Count;
		}

		static System.Collections.Generic.List<int> MantoIds()
		{
			var ids = new System.Collections.Generic.List<int>();
			for (int id = 1; DataHandler<MantoDataHandler>.Instance.GetCacheData(id) != null; id++)
			{
				ids.Add(id);
			}
			return ids;
		}

		void RenderCell(int index, GObject item)
		{
			var cell = (MantoCellNode)item;
			cell.data = MantoIds()[index];
			cell.name = "manto" + cell.data;
			cell.Reload();
		}

		/// <summary>
		/// True when the mine's cell is not wholly in view at the list's scroll position.
		/// </summary>
		public bool CheckNeedScroll(int mantoId)
		{
			var cell = GetMantoCellNode(mantoId);
			return cell == null || cell.y < list.scrollPane.posY || cell.y + cell.height > list.scrollPane.posY + list.scrollPane.viewHeight;
		}

		public MantoCellNode GetMantoCellNode(int mantoId)
		{
			for (int i = 0; i < list.numChildren; i++)
			{
				var cell = list.GetChildAt(i) as MantoCellNode;
				if (cell != null && cell.data is int && (int)cell.data == mantoId)
				{
					return cell;
				}
			}
			return null;
		}

		/// <summary>
		/// Scrolls the list so that the mine's cell is in its middle and returns the new scroll
		/// position (0 when the mine has no cell). The callback runs when the scroll has ended.
		/// </summary>
		public float ScrollToCentre(int mantoId, TweenCallback callback)
		{
			float posY = 0;
			var cell = GetMantoCellNode(mantoId);
			if (cell != null)
			{
				list.scrollPane.SetPosY(cell.y + cell.height / 2 - list.scrollPane.viewHeight / 2, true);
				posY = list.scrollPane.posY;
			}
			if (callback != null)
			{
				Timers.inst.Add(ScrollTime, 1, param => callback());
			}
			return posY;
		}

		/// <summary>
		/// Scrolls the list so that the mine's cell is at its bottom; the callback runs when the
		/// scroll has ended.
		/// </summary>
		public void ScrollToBottom(int mantoId, TweenCallback callback)
		{
			var cell = GetMantoCellNode(mantoId);
			if (cell != null)
			{
				list.scrollPane.SetPosY(cell.y + cell.height - list.scrollPane.viewHeight, true);
			}
			if (callback != null)
			{
				Timers.inst.Add(ScrollTime, 1, param => callback());
			}
		}

		/// <summary>
		/// Renders the mine cells again.
		/// </summary>
		public void ReloadTestUI()
		{
			list.RefreshVirtualList();
		}
	}
}
