using DG.Tweening;
using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The battle tab: the team page, or the list of battles, one cell for each BattleModeType.
	/// </summary>
	public class BattlePrepareNode : GComponent
	{
		public Controller tab;
		public GList list;
		public const string URL = "ui://i5c3g3lse7qs6e";

		const float ScrollTime = 0.3f;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			tab = GetControllerAt(0);
			list = (GList)GetChildAt(0);

			list.itemRenderer = (index, item) => ((BattleRankCellNode)item).SetMode((BattleModeType)index);
			list.numItems = System.Enum.GetValues(typeof(BattleModeType)).Length;
		}

		public BattlePrepareNodeTab Tab
		{
			get { return (BattlePrepareNodeTab)tab.selectedIndex; }
			set { tab.selectedIndex = (int)value; }
		}

		public BattleRankCellNode getBattleRankCellNode(BattleModeType mode)
		{
			for (int i = 0; i < list.numChildren; i++)
			{
				var cell = (BattleRankCellNode)list.GetChildAt(i);
				if (cell.mode == mode)
				{
					return cell;
				}
			}
			return null;
		}

		/// <summary>
		/// Scrolls the cell of the mode to the middle of the list; the callback runs when it is there.
		/// </summary>
		public void ScrollToCentre(BattleModeType mode, TweenCallback callback)
		{
			var cell = getBattleRankCellNode(mode);
			if (cell != null)
			{
				list.scrollPane.SetPosY(cell.y + cell.height / 2 - list.scrollPane.viewHeight / 2, true);
			}
			if (callback != null)
			{
				Timers.inst.Add(ScrollTime, 1, param => callback());
			}
		}
	}
}
