/*
 * Shows one equipment's name and level and opens a forge for it; the cell keeps its EquipmentData
 * in data, and the forge button reads it from there.
 */
using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// One equipment of the team; its forge button opens the forge.
	/// </summary>
	public class BattlePrepareEquipmentCellNode : GComponent
	{
		public GTextField title;
		public GButton forgeButton;
		public const string URL = "ui://i5c3g3lshmks6q";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			title = (GTextField)GetChildAt(0);
			forgeButton = (GButton)GetChildAt(1);

			forgeButton.onClick.Add(() => PopupManager.Instance.ShowWindow(new ForgeWindow((EquipmentData)data)));
		}

		public void SetEquipment(EquipmentData equipment)
		{
			data = equipment;
			// Naming the cell by id, e.g. "equipment7", lets it be found by name.
			name = "equipment" + equipment.id;
			title.text = Common.LocalizedStringForKey("equipment_" + equipment.type.ToString().ToLower()) + " " + equipment.id + "  Lv " + equipment.level;
		}
	}
}
