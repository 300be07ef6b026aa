/*
 * Typed GButton class for the EmailButton package item; building it from the layout binds its
 * first child, a graph, to the background field.
 */
using FairyGUI;

namespace EducationUI
{
	public class EmailButton : GButton
	{
		public FairyGUI.GGraph background;
		public const string URL = "ui://i5c3g3lsb73fadifs";

		public static EmailButton CreateInstance()
		{
			return (EmailButton)UIPackage.CreateObject("EducationUI", "EmailButton");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			background = (FairyGUI.GGraph)GetChildAt(0);
		}
	}
}
