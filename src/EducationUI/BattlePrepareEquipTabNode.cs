using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The tabs of the team's equipment, one page for each EquipmentType.
	/// </summary>
	public class BattlePrepareEquipTabNode : GComponent
	{
		public Controller tab;
		public BattlePrepareWeaponTab weaponTap;
		public GButton armorTap;
		public const string URL = "ui://i5c3g3lshmks6r";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			tab = GetControllerAt(0);
			weaponTap = (BattlePrepareWeaponTab)GetChildAt(0);
			armorTap = (GButton)GetChildAt(1);
		}
	}
}
