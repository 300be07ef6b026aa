using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The entry of the raids: opens the raid window.
	/// </summary>
	public class RaidBtn : GButton
	{
		public GGraph guideTouch;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			guideTouch = (GGraph)GetChildAt(0);
			onClick.Add(() => PopupManager.Instance.ShowWindow(new RaidWindow()));
		}
	}
}
