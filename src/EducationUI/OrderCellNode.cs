using FairyGUI;

namespace EducationUI
{
	public class OrderCellNode : GComponent
	{
		public GButton confirmButton;
		public const string URL = "ui://i5c3g3lssqcetadis2";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			confirmButton = (GButton)GetChildAt(0);
		}
	}
}
