using FairyGUI;

namespace CowboyPackUI
{
	/// <summary>
	/// A cowboy's development: foods for its level (status "level"), other cowboys to eat for its
	/// stars; at the max level status is "promote".
	/// </summary>
	public class CowboyPromoteNode : GComponent
	{
		public Controller status;
		public Controller guideStatus;
		public Controller upgradeStarGuide;
		public GButton closeButton;
		public GTextField infoLabel;
		public CowboyPromoteTitleNode titleNode;
		public CowboyUpgradeLevelNode upgradeLevelNode;
		public GButton promoteBtn;
		public GGraph guideTouchNode;
		public ForemanData foremanData;
		public const string URL = "ui://cwbp4k2uc8";

		public static CowboyPromoteNode CreateInstance()
		{
			return (CowboyPromoteNode)UIPackage.CreateObject("CowboyPackUI", "CowboyPromoteNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
			guideStatus = GetControllerAt(1);
			upgradeStarGuide = GetControllerAt(2);
			closeButton = (GButton)GetChildAt(0);
			infoLabel = (GTextField)GetChildAt(1);
			titleNode = (CowboyPromoteTitleNode)GetChildAt(2);
			upgradeLevelNode = (CowboyUpgradeLevelNode)GetChildAt(3);
			promoteBtn = (GButton)GetChildAt(4);
			guideTouchNode = (GGraph)GetChildAt(5);
		}
	}
}
