using FairyGUI;

namespace ForemanUI
{
	/// <summary>
	/// A free foreman in the foreman window; its data holds the foreman's id.
	/// </summary>
	public class ForemanCellNode : GComponent
	{
		public Controller maskStatus;
		public GTextField title;
		public ForemanButtons foremanButtons;
		public const string URL = "ui://fm7r2x0ac1";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			maskStatus = GetControllerAt(0);
			title = (GTextField)GetChildAt(0);
			foremanButtons = (ForemanButtons)GetChildAt(1);
			foremanButtons.improveBtn.visible = false;
		}
	}
}
