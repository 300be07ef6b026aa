/*
 * Trial window root: close button at child 0 and the list TrialWindow fills at child 1.
 */
using FairyGUI;

namespace TrialUI
{
	public class TrialNode : GComponent
	{
		public GButton closeButton;
		public GList trialList;
		public const string URL = "ui://tr1a1000main";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			closeButton = (GButton)GetChildAt(0);
			trialList = (GList)GetChildAt(1);
		}
	}
}
