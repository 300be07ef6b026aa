using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// One cowboy of the team; his equipment button opens the team's equipment.
	/// </summary>
	public class BattlePrepareHeroCellNode : GComponent
	{
		public GTextField title;
		public BattlePrepareSelectButton equipmentButton;
		public const string URL = "ui://i5c3g3lse7qs63";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			title = (GTextField)GetChildAt(0);
			equipmentButton = (BattlePrepareSelectButton)GetChildAt(1);

			equipmentButton.onClick.Add(() => PopupManager.Instance.ShowWindow(new BattlePrepareEquipWindow()));
		}

		/// <summary>
		/// Fills a list with a cell for each of the player's cowboys.
		/// </summary>
		public static void ReloadList(GList list)
		{
			list.RemoveChildrenToPool();
			foreach (var foreman in DataHandler<ForemanDataHandler>.Instance.GetForemanList(f => true))
			{
				var cell = (BattlePrepareHeroCellNode)list.AddItemFromPool();
				cell.name = "hero" + foreman.Id;
				cell.title.text = Common.LocalizedStringForKey("manto_foreman") + " " + foreman.Id + "  Lv " + foreman.Level + "  ★" + foreman.Grade;
			}
		}
	}
}
