using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The quick upgrade of a mine's foreman: it feeds him the food for his next level.
	/// </summary>
	public class ForemanEduUpNode : GComponent
	{
		public GButton upgradeBtn;
		public const string URL = "ui://i5c3g3lsg1jjadinh";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			upgradeBtn = (GButton)GetChildAt(0);
		}
	}
}
