using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The cell of one mine in the mine list; its data holds the mine's id.
	/// </summary>
	public class MantoCellNode : GComponent
	{
		public MantoActivateNode activateNode;
		public GGraph guideTouchTNTNode;
		public GGraph guideTouchNode;
		public bool isGuideUnlocked;
		public const string URL = "ui://i5c3g3lswyik1i";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			activateNode = (MantoActivateNode)GetChildAt(0);
			guideTouchTNTNode = (GGraph)GetChildAt(1);
			guideTouchNode = (GGraph)GetChildAt(2);
		}
	}
}
