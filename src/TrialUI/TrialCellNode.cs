/*
 * One trial button, bound by child index with a graph; TrialWindow sets trialLevel, name and
 * title.
 */
using FairyGUI;

namespace TrialUI
{
	public class TrialCellNode : GComponent
	{
		public GButton bg;
		public GGraph guideTouchNode;
		public int trialLevel;
		public const string URL = "ui://tr1a1000cell";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GButton)GetChildAt(0);
			guideTouchNode = (GGraph)GetChildAt(1);
		}
	}
}
