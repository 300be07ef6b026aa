using CommonUI;
using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The order points chest of the trade page: it opens once the points reach its cost.
	/// </summary>
	public class OrderChestBtn : GButton
	{
		public const string URL = "ui://i5c3g3lspb3ktadiqs";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			onClick.Add(() =>
			{
				var handler = DataHandler<OrderDataHandler>.Instance;
				if (handler.CostPoints > 0 && handler.PointsCount >= handler.CostPoints)
				{
					PopupManager.Instance.ShowWindow(new OrderChestWindow());
				}
				else
				{
					PopupManager.Instance.ShowWindow(new SimpleAlertWindow(string.Empty, Common.LocalizedStringForKey("order_chest_not_full")));
				}
			});
		}

		public void Reload()
		{
			var handler = DataHandler<OrderDataHandler>.Instance;
			title = handler.PointsCount + "/" + handler.CostPoints;
		}
	}
}
