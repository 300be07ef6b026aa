using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// The trade page: in its "trade" mode the list of order cells (type "order"), one for each
	/// opened ore's order; in its "exchange" mode the trades of the exchange.
	/// </summary>
	public class TradeNode : GComponent
	{
		public GList list;
		public OrderChestBtn orderChestBtn;
		public ChestProgressNode progressNode;
		public string tradeType = "trade";
		public string type = "order";
		public const string URL = "ui://i5c3g3lslp6u3j";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			list = (GList)GetChildAt(0);
			orderChestBtn = (OrderChestBtn)GetChildAt(1);
			progressNode = (ChestProgressNode)GetChildAt(2);

			ReloadList();
			NotificationCenter.Default.Register(OrderNotification.DataReload, this, msg => ReloadList());
			NotificationCenter.Default.Register(TradeDataHandler.DataReload, this, msg => ReloadList());
		}

		public override void Dispose()
		{
			NotificationCenter.Default.RemoveRegister(this);
			base.Dispose();
		}

		public void ReloadList()
		{
			list.RemoveChildrenToPool();
			orderChestBtn.visible = tradeType == "trade";
			orderChestBtn.Reload();
			if (tradeType == "exchange")
			{
				foreach (var tradeData in DataHandler<TradeDataHandler>.Instance.GetTradeDatas())
				{
					((TradeCellNode)list.AddItemFromPool(TradeCellNode.URL)).SetData(tradeData);
				}
				return;
			}
			if (tradeType == "fuse")
			{
				if (DataHandler<FuseDataHandler>.Instance.isFuseUnlocked())
				{
					foreach (var config in DataHandler<FuseDataHandler>.Instance.GetComplexConfigs())
					{
						((FuseCellNode)list.AddItemFromPool(FuseCellNode.URL)).SetData(config);
					}
				}
				return;
			}
			if (tradeType != "trade")
			{
				return;
			}
			foreach (var orderData in DataHandler<OrderDataHandler>.Instance.GetOrderDatas())
			{
				if (DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("ore", orderData.Id.toString()))
				{
					((OrderCellNode)list.AddItemFromPool(OrderCellNode.URL)).SetData(orderData);
				}
			}
		}

		/// <summary>
		/// The first trade cell of the exchange list, or null when the list holds none.
		/// </summary>
		public TradeCellNode GetTradeCellNode()
		{
			return list.numChildren > 0 ? list.GetChildAt(0) as TradeCellNode : null;
		}

		/// <summary>
		/// The cell of the complex material in the furnace list, or null.
		/// </summary>
		public FuseCellNode GetFuseCellNode(int complexId)
		{
			for (int i = 0; i < list.numChildren; i++)
			{
				var cell = list.GetChildAt(i) as FuseCellNode;
				if (cell != null && cell.complexId == complexId)
				{
					return cell;
				}
			}
			return null;
		}

		public ChestProgressNode GetProgressNode()
		{
			return progressNode;
		}

		/// <summary>
		/// The button of the speed-up prop, or null when the player holds none of it.
		/// </summary>
		public FastSpeedUpPropsBtn GetFastSpeedUpPropsBtn(int propsId)
		{
			return progressNode.propsNode.propsList.GetChild("props" + propsId) as FastSpeedUpPropsBtn;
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
