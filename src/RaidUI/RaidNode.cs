/*
 * The raid screen: a close button and the chapter list, which RaidWindow fills.
 */
using FairyGUI;

namespace RaidUI
{
	public class RaidNode : GComponent
	{
		public GButton closeButton;
		public GList chapterList;
		public const string URL = "ui://rd1a1000main";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			closeButton = (GButton)GetChildAt(0);
			chapterList = (GList)GetChildAt(1);
		}
	}
}
