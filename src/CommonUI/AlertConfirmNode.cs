/*
 * The question dialog's parts, taken by child index when it is built: the text, then the sure and
 * cancel buttons that AlertConfirmWindow wires.
 */
using FairyGUI;

namespace CommonUI
{
	public class AlertConfirmNode : GComponent
	{
		public GTextField content;
		public GButton sureButton;
		public GButton cancelButton;
		public const string URL = "ui://c0mm0nuia1e5";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			content = (GTextField)GetChildAt(0);
			sureButton = (GButton)GetChildAt(1);
			cancelButton = (GButton)GetChildAt(2);
		}
	}
}
