/*
 * The forge window's root component. CreateInstance builds it from the EquipmentForgeUI package,
 * which must already be added and bound. ConstructFromXML then binds the five fields to children
 * by position.
 */
using FairyGUI;

namespace EquipmentForgeUI
{
	public class ForgeNode : GComponent
	{
		public GButton closeButton;
		public GTextField titleLabel;
		public ForgeTipsNode tipsNode;
		public GButton powerUpBtn;
		public GGraph guideTouchNode;
		public const string URL = "ui://eqfg7u2kf0";

		public static ForgeNode CreateInstance()
		{
			return (ForgeNode)UIPackage.CreateObject("EquipmentForgeUI", "ForgeNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// These casts fail if the package layout's child order changes.
			closeButton = (GButton)GetChildAt(0);
			titleLabel = (GTextField)GetChildAt(1);
			tipsNode = (ForgeTipsNode)GetChildAt(2);
			powerUpBtn = (GButton)GetChildAt(3);
			guideTouchNode = (GGraph)GetChildAt(4);
		}
	}
}
