/*
 * The adventure result's parts. The window sets resultStatus and then selects the result
 * controller's page at that index.
 */
using FairyGUI;

namespace BattleOverUI
{
	public class BattlePVEResultNode : GComponent
	{
		public Controller result;
		public GButton confirmButton;
		public int resultStatus;
		public const string URL = "ui://b4tt1e00resu";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			result = GetControllerAt(0);
			confirmButton = (GButton)GetChildAt(0);
		}
	}
}
