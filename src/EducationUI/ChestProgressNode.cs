/*
 * A component that exposes its first child as a FastSpeedUpPropListNode in propsNode.
 */
using FairyGUI;

namespace EducationUI
{
	public class ChestProgressNode : GComponent
	{
		public FastSpeedUpPropListNode propsNode;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			propsNode = (FastSpeedUpPropListNode)GetChildAt(0);
		}
	}
}
