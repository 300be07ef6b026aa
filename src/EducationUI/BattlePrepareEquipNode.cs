using FairyGUI;

namespace EducationUI
{
	public class BattlePrepareEquipNode : GComponent
	{
		public GButton closeButton;
		public const string URL = "ui://i5c3g3lshmks6n";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			closeButton = (GButton)GetChildAt(0);
		}
	}
}
