/*
 * The daily quests panel. CreateInstance builds it from the DailyQuestsUI package, and
 * ConstructFromXML binds the title, quest label and close button by child index, which must match
 * the package's order.
 */
using FairyGUI;

namespace DailyQuestsUI
{
	public class DailyQuestsNode : GComponent
	{
		public GTextField title;
		public GTextField questsLabel;
		public GButton closeButton;
		public const string URL = "ui://dq7u3sts00";

		public static DailyQuestsNode CreateInstance()
		{
			return (DailyQuestsNode)UIPackage.CreateObject("DailyQuestsUI", "DailyQuestsNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			title = (GTextField)GetChildAt(0);
			questsLabel = (GTextField)GetChildAt(1);
			closeButton = (GButton)GetChildAt(2);
		}
	}
}
