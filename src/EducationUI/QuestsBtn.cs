using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The daily quests entry of the entry box: it opens today's quests.
	/// </summary>
	public class QuestsBtn : GButton
	{
		public GGraph guideTouch;
		public const string URL = "ui://i5c3g3lsdw85adify";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			guideTouch = (GGraph)GetChildAt(0);
			onClick.Add(() => PopupManager.Instance.ShowWindow(new DailyQuestsWindow()));
		}
	}
}
