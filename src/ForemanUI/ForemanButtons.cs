/*
 * Holds the assign and improve buttons, bound to the first two children by position.
 */
using FairyGUI;

namespace ForemanUI
{
	public class ForemanButtons : GComponent
	{
		public GButton assignButton;
		public GButton improveBtn;
		public const string URL = "ui://fm7r2x0ab1";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			assignButton = (GButton)GetChildAt(0);
			improveBtn = (GButton)GetChildAt(1);
		}
	}
}
