using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The bar above the pages; on the trade page it holds the trade bar.
	/// </summary>
	public class SubTopBar : GComponent
	{
		public TradeTopBar tradeBar;
		public SpeedUpPropsBtn speedupBtn;
		public const string URL = "ui://i5c3g3lsng5n59";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			tradeBar = (TradeTopBar)GetChildAt(0);
			speedupBtn = (SpeedUpPropsBtn)GetChildAt(1);
		}
	}
}
