using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The trade page: the list of order cells.
	/// </summary>
	public class TradeNode : GComponent
	{
		public GList list;
		public const string URL = "ui://i5c3g3lslp6u3j";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			list = (GList)GetChildAt(0);
		}

		/// <summary>
		/// The first order cell of the list, or null when the list holds none.
		/// </summary>
		public OrderCellNode GetOrderCellNode()
		{
			for (int i = 0; i < list.numChildren; i++)
			{
				var cell = list.GetChildAt(i) as OrderCellNode;
				if (cell != null)
				{
					return cell;
				}
			}
			return null;
		}
	}
}
