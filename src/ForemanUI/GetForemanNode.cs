/*
 * Content of the popup shown after hiring: a title and an OK button, bound by child position.
 */
using FairyGUI;

namespace ForemanUI
{
	public class GetForemanNode : GComponent
	{
		public GTextField title;
		public GButton okBtn;
		public const string URL = "ui://fm7r2x0ag1";

		public static GetForemanNode CreateInstance()
		{
			return (GetForemanNode)UIPackage.CreateObject("ForemanUI", "GetForemanNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			title = (GTextField)GetChildAt(0);
			okBtn = (GButton)GetChildAt(1);
		}
	}
}
