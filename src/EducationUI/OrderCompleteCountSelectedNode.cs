/*
 * Holds the three batch-size buttons, bound from children 0, 1 and 2 when built from XML.
 * OrderCellNode maps these buttons to choice indexes 0, 1 and 2.
 */
using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The batch sizes an order can be delivered in.
	/// </summary>
	public class OrderCompleteCountSelectedNode : GComponent
	{
		public OrderCompleteCountSelectedBtn btn1;
		public OrderCompleteCountSelectedBtn btn2;
		public OrderCompleteCountSelectedBtn btn3;
		public const string URL = "ui://i5c3g3ls9tz3tadit2";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			btn1 = (OrderCompleteCountSelectedBtn)GetChildAt(0);
			btn2 = (OrderCompleteCountSelectedBtn)GetChildAt(1);
			btn3 = (OrderCompleteCountSelectedBtn)GetChildAt(2);
		}
	}
}
