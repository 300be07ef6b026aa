/*
 * The adventure screen's parts, bound by child index. They are the close, map and idle-reward
 * buttons, the chapter label, the stage checkpoint node, the guide touch button that starts a
 * battle, and a mask graph.
 */
using FairyGUI;

namespace PVEUI
{
	public class PVEAdventureNode : GComponent
	{
		public GButton closeButton;
		public GButton mapBtn;
		public GButton getBtn;
		public GTextField chapterLabel;
		public PVECheckpointNode checkpointNode;
		public GButton guideTouchNode;
		public GGraph maskGroup;
		public const string URL = "ui://pv3ui000adve";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			closeButton = (GButton)GetChildAt(0);
			mapBtn = (GButton)GetChildAt(1);
			getBtn = (GButton)GetChildAt(2);
			chapterLabel = (GTextField)GetChildAt(3);
			checkpointNode = (PVECheckpointNode)GetChildAt(4);
			// PVEAdventureWindow wires this button, not a stage cell, to open the battle team
			// choice.
			guideTouchNode = (GButton)GetChildAt(5);
			maskGroup = (GGraph)GetChildAt(6);
		}
	}
}
