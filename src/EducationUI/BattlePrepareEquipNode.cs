/*
 * Lists the equipment of the selected tab's type as pooled cells. The list is filled once at
 * construction and again each time the tab controller changes, and the guides are told of every
 * switch.
 */
using EquipmentForgeUI;
using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	public class BattlePrepareEquipNode : GComponent
	{
		public GButton closeButton;
		public BattlePrepareEquipTabNode tabNode;
		public GList list;
		public const string URL = "ui://i5c3g3lshmks6n";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			closeButton = (GButton)GetChildAt(0);
			tabNode = (BattlePrepareEquipTabNode)GetChildAt(2);
			list = (GList)GetChildAt(3);

			// Reload runs before the post, so a listener already finds the new tab's cells.
			tabNode.tab.onChanged.Add(() =>
			{
				Reload();
				NotificationCenter.Default.Post(GuideNotification.GuideBattlePrepareEquipChangeTabNotification, this, null);
			});
			Reload();
		}

		public EquipmentType type
		{
			// The tab's page index is cast straight to the enum: page 1 becomes EquipmentType
			// value 1.
			get { return (EquipmentType)tabNode.tab.selectedIndex; }
		}

		/// <summary>
		/// The equipment of the selected tab.
		/// </summary>
		public void Reload()
		{
			// Returning the old cells to the pool first keeps repeated reloads from stacking
			// cells.
			list.RemoveChildrenToPool();
			foreach (var data in DataHandler<EquipmentDataHandler>.Instance.GetEquipments(type))
			{
				((BattlePrepareEquipmentCellNode)list.AddItemFromPool()).SetEquipment(data);
			}
		}

		/// <summary>
		/// The first equipment's cell, or null when the tab has none.
		/// </summary>
		public BattlePrepareEquipmentCellNode getPrepareEquipmentCellNode()
		{
			return list.numChildren > 0 ? (BattlePrepareEquipmentCellNode)list.GetChildAt(0) : null;
		}
	}
}
