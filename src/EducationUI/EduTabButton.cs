/*
 * Gives the EduTabButton package item a typed GButton class whose construction from the item's
 * layout binds its first two children to named fields.
 */
using FairyGUI;

namespace EducationUI
{
	public class EduTabButton : GButton
	{
		public FairyGUI.GGraph backgroundGraph;
		public FairyGUI.GImage redPoint;
		public const string URL = "ui://i5c3g3lsgwnt5";

		public static EduTabButton CreateInstance()
		{
			return (EduTabButton)UIPackage.CreateObject("EducationUI", "EduTabButton");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			backgroundGraph = (FairyGUI.GGraph)GetChildAt(0);
			redPoint = (FairyGUI.GImage)GetChildAt(1);
		}
	}
}
