/*
 * Lists the player's cowboys, filled once when built from XML. It can scroll a given cell into
 * view and then call back after a fixed 0.3 seconds.
 */
using DG.Tweening;
using FairyGUI;

namespace EducationUI
{
	public class BattleUpgradeNode : GComponent
	{
		public GButton closeButton;
		public GList heroList;
		public const string URL = "ui://i5c3g3lsfysrtadira";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			closeButton = (GButton)GetChildAt(0);
			heroList = (GList)GetChildAt(2);
			BattlePrepareHeroCellNode.ReloadList(heroList);
		}

		/// <summary>
		/// Scrolls the cell into view; the callback runs when it is there.
		/// </summary>
		public void ScrollToHeroCellNode(BattlePrepareHeroCellNode cell, TweenCallback callback)
		{
			heroList.scrollPane.ScrollToView(cell, true);
			// The callback waits a fixed time rather than the scroll's actual end.
			Timers.inst.Add(ScrollTime, 1, param => callback());
		}

		const float ScrollTime = 0.3f;
	}
}
