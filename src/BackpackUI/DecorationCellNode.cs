using FairyGUI;
using GameLib.NotificationCenter;
using SetDecorationUI;

namespace BackpackUI
{
	/// <summary>
	/// An owned decoration; its load button opens the choice of the mine to place it on.
	/// </summary>
	public class DecorationCellNode : GComponent
	{
		public GTextField title;
		public GButton loadButton;
		public const string URL = "ui://bp1a1000cell";

		int _id;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			title = (GTextField)GetChildAt(0);
			loadButton = (GButton)GetChildAt(1);
			loadButton.onClick.Add(() =>
			{
				PopupManager.Instance.ShowWindow(new SetDecorationWindow(_id));
				NotificationCenter.Default.Post(GuideNotification.GuideStepInDecorationPlaceButtonNotification, this, _id);
			});
		}

		public void Reload(int id)
		{
			_id = id;
			title.text = Common.LocalizedStringForKey("decoration" + id + "_effect");
		}
	}
}
