using FairyGUI;

namespace ForemanUI
{
	/// <summary>
	/// The foreman who works in the window's mine.
	/// </summary>
	public class ForemanCurrentNode : GComponent
	{
		public GTextField title;
		public ForemanButtons currentButtons;
		public const string URL = "ui://fm7r2x0ac2";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			title = (GTextField)GetChildAt(0);
			currentButtons = (ForemanButtons)GetChildAt(1);
			currentButtons.assignButton.visible = false;
		}
	}
}
