using FairyGUI;

namespace CowboyPackUI
{
	/// <summary>
	/// One of the player's cowboys in the cowboy window; its promote button opens its development.
	/// </summary>
	public class HiredCellNode : GComponent
	{
		public Controller checkedStatus;
		public GTextField title;
		public GButton promoteBtn;
		public const string URL = "ui://cwbp4k2uc7";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			checkedStatus = GetControllerAt(0);
			title = (GTextField)GetChildAt(0);
			promoteBtn = (GButton)GetChildAt(1);
		}
	}
}
