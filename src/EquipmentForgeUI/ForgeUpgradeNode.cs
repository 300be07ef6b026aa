using FairyGUI;

namespace EquipmentForgeUI
{
	/// <summary>
	/// The equipment that the forged one can consume, one cell each with its EquipmentData as data.
	/// </summary>
	public class ForgeUpgradeNode : GComponent
	{
		public GList upgradeList;
		public const string URL = "ui://eqfg7u2kf2";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			upgradeList = (GList)GetChildAt(0);
		}

		/// <summary>
		/// The first cell, or null when the list is empty.
		/// </summary>
		public GObject getCellNode()
		{
			return upgradeList.numChildren > 0 ? upgradeList.GetChildAt(0) : null;
		}
	}
}
