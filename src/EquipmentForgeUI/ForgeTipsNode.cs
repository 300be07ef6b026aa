/*
 * Binds the tips label and the nested upgrade node to its first two children by position.
 */
using FairyGUI;

namespace EquipmentForgeUI
{
	public class ForgeTipsNode : GComponent
	{
		public GTextField tipsLabel;
		public ForgeUpgradeNode upgradeNode;
		public const string URL = "ui://eqfg7u2kf1";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			tipsLabel = (GTextField)GetChildAt(0);
			upgradeNode = (ForgeUpgradeNode)GetChildAt(1);
		}
	}
}
