using DG.Tweening;
using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// The battle tab: the team page, or the list of battles, one cell for each BattleModeType.
	/// </summary>
	public class BattlePrepareNode : GComponent
	{
		public Controller tab;
		public GList list;
		public GList heroList;
		public const string URL = "ui://i5c3g3lse7qs6e";

		const float ScrollTime = 0.3f;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			tab = GetControllerAt(0);
			list = (GList)GetChildAt(0);
			heroList = (GList)GetChildAt(2);

			list.itemRenderer = (index, item) => ((BattleRankCellNode)item).SetMode((BattleModeType)index);
			list.numItems = System.Enum.GetValues(typeof(BattleModeType)).Length;
			BattlePrepareHeroCellNode.ReloadList(heroList);
			NotificationCenter.Default.Register(GuideNotification.EducationTabChangeNotification, this, msg =>
			{
				if ((string)msg.UserInfo == EducationNode.PAGE_BATTLE)
				{
					BattlePrepareHeroCellNode.ReloadList(heroList);
				}
			});
		}

		public override void Dispose()
		{
			NotificationCenter.Default.RemoveRegister(this);
			base.Dispose();
		}

		/// <summary>
		/// The first cowboy's cell of the team, or null when the player has none.
		/// </summary>
		public BattlePrepareHeroCellNode getHeroCellNode()
		{
			return heroList.numChildren > 0 ? (BattlePrepareHeroCellNode)heroList.GetChildAt(0) : null;
		}

		/// <summary>
		/// Scrolls the cowboy's cell into view; the callback runs when it is there (never for no cell).
		/// </summary>
		public void ScrollToHeroCellNode(BattlePrepareHeroCellNode cell, TweenCallback callback)
		{
			if (cell == null)
			{
				return;
			}
			heroList.scrollPane.ScrollToView(cell, true);
			Timers.inst.Add(ScrollTime, 1, param => callback());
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
