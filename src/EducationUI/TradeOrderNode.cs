using FairyGUI;

namespace EducationUI
{
	public class TradeOrderNode : GComponent
	{
		public OrderBtn order;
		public const string URL = "ui://i5c3g3lste2yadijm";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			order = (OrderBtn)GetChildAt(0);
		}
	}
}
