using FairyGUI;

namespace EducationUI
{
	public class MantoActivateNode : GComponent
	{
		public ForemanHireButton foremanAddButton;
		public const string URL = "ui://i5c3g3lsc3lw1w";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			foremanAddButton = (ForemanHireButton)GetChildAt(0);
		}
	}
}
