/*
 * The guide layer's pointing gesture: a controller picks the gesture's look, and two children hold
 * the gesture and its effect.
 */
using FairyGUI;

namespace GuideUI
{
	public class GuideGestureNode : GComponent
	{
		public Controller type;
		public GComponent gesturesNode;
		public GImage effect;
		public const string URL = "ui://gu1deu1xges01";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Bound by index, so the package must keep the gesture node first and the effect
			// second.
			type = GetControllerAt(0);
			gesturesNode = (GComponent)GetChildAt(0);
			effect = (GImage)GetChildAt(1);
		}
	}
}
