/*
 * An upgrade button with one controller, status, taken as its first controller when it is built.
 */
using FairyGUI;

namespace ButtonUI
{
	public class SmallUpgradeButton : GButton
	{
		public Controller status;
		public const string URL = "ui://bu770nuisu1";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
		}
	}
}
