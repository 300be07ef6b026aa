/*
 * When FairyGUI builds this component from its package XML, it binds the first child as costText.
 */
using FairyGUI;

namespace EducationUI
{
	public class MantoUnlockCostNode : GComponent
	{
		public GTextField costText;
		public const string URL = "ui://i5c3g3lseug4taditw";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			costText = (GTextField)GetChildAt(0);
		}
	}
}
