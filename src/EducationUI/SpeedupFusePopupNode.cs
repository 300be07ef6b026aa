/*
 * Popup content made from the EducationUI package by CreateInstance. Construction binds the cost
 * label, sure button and close button from children 0, 1 and 2, in that order.
 */
using FairyGUI;

namespace EducationUI
{
	public class SpeedupFusePopupNode : GComponent
	{
		public GTextField costLabel;
		public GButton sureBtn;
		public GButton closeBtn;
		public const string URL = "ui://i5c3g3lsh3k0tadiov";

		public static SpeedupFusePopupNode CreateInstance()
		{
			return (SpeedupFusePopupNode)UIPackage.CreateObject("EducationUI", "SpeedupFusePopupNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			costLabel = (GTextField)GetChildAt(0);
			sureBtn = (GButton)GetChildAt(1);
			closeBtn = (GButton)GetChildAt(2);
		}
	}
}
