/*
 * Exposes the unlock cost node of a mine cell's lock overlay, taken from child slot 0 at
 * construction.
 */
using FairyGUI;

namespace EducationUI
{
	public class MantoLockNode : GComponent
	{
		public MantoUnlockCostNode costNode;
		public const string URL = "ui://i5c3g3lsrp591o";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			costNode = (MantoUnlockCostNode)GetChildAt(0);
		}
	}
}
