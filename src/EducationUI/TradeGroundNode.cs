using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The trading post on the ground: the order board and the furnace.
	/// </summary>
	public class TradeGroundNode : GComponent
	{
		public TradeOrderNode tradeOrderNode;
		public TradeFuseNode fuseNode;
		public const string URL = "ui://i5c3g3lslp6u3p";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			tradeOrderNode = (TradeOrderNode)GetChildAt(0);
			fuseNode = (TradeFuseNode)GetChildAt(1);
		}

		/// <summary>
		/// Opens the trade page in the given mode, as its tab would.
		/// </summary>
		public static void ShowTradePage(string tradeType)
		{
			var educationNode = EducationNode.educationNode;
			educationNode.tradeNode.tradeType = tradeType;
			educationNode.tradeNode.ReloadList();
			educationNode.tradeTabBtn.onClick.Call();
		}
	}
}
