using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The alliance row at the top of the mates list: its button opens the alliance's train orders.
	/// </summary>
	public class MatesListExtraNode : GComponent
	{
		public GButton trainOrdersBtn;
		public const string URL = "ui://i5c3g3lsib4t8h";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			trainOrdersBtn = (GButton)GetChildAt(1);
			trainOrdersBtn.onClick.Add(() => PopupManager.Instance.ShowWindow(new TrainOrdersWindow()));
		}
	}
}
