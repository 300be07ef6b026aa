/*
 * Shows one order and lets the player pick a batch size and deliver it. SetData stores the order
 * and its id, lists the requests, and labels the three size buttons from the handler's multigroup
 * counts, marking the saved choice. A size click saves the index, redraws through SetData, and
 * posts a guide notification that carries the index. The clicks read _orderData, so SetData must
 * run before any button is used.
 */
using CommonUI;
using FairyGUI;
using GameHTTP;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// One order of the trade list: what it asks for, the batch size chosen and its deliver button.
	/// </summary>
	public class OrderCellNode : GComponent
	{
		public GButton confirmButton;
		public OrderCompleteCountSelectedNode selectedNode;
		public GTextField requestLabel;
		public const string URL = "ui://i5c3g3lssqcetadis2";

		OrderData _orderData;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			confirmButton = (GButton)GetChildAt(0);
			selectedNode = (OrderCompleteCountSelectedNode)GetChildAt(1);
			requestLabel = (GTextField)GetChildAt(2);

			confirmButton.onClick.Add(TouchConfirm);
			selectedNode.btn1.onClick.Add(() => SelectCount(0));
			selectedNode.btn2.onClick.Add(() => SelectCount(1));
			selectedNode.btn3.onClick.Add(() => SelectCount(2));
		}

		public void SetData(OrderData orderData)
		{
			_orderData = orderData;
			data = orderData.Id;
			var handler = DataHandler<OrderDataHandler>.Instance;
			string text = string.Empty;
			foreach (var request in orderData.MultiplyRequest)
			{
				// Each request adds "name xcount " with a trailing space that Trim removes, so
				// counts 3 and 1 read "A x3 B x1".
				text += string.Format("{0} x{1} ", Common.LocalizedStringForKey(request.Key), request.Count);
			}
			requestLabel.text = text.Trim();
			// The size selector shows only once the multigroupOrder system is unlocked.
			selectedNode.visible = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("multigroupOrder");
			var counts = handler.GetMultigroupOrderList();
			var btns = new[] { selectedNode.btn1, selectedNode.btn2, selectedNode.btn3 };
			int selectIndex = handler.GetSelectIndex(orderData.Id);
			for (int i = 0; i < btns.Length; i++)
			{
				// Buttons beyond the configured counts get 0 and read "x0". The all-count sentinel
				// reads the localized order_all text instead.
				long count = i < counts.Count ? counts[i] : 0;
				btns[i].title = count == OrderDataHandler.AllSelectCount ? Common.LocalizedStringForKey("order_all") : "x" + count;
				btns[i].selected = i == selectIndex;
			}
		}

		void SelectCount(int index)
		{
			DataHandler<OrderDataHandler>.Instance.SaveSelectOrderCountIndex(_orderData.Id, index);
			SetData(_orderData);
			NotificationCenter.Default.Post(GuideNotification.GuideStepTouchMultigroupOrderNotification, this, index);
		}

		/// <summary>
		/// Sends the order; when the player lacks what it asks for, says so instead.
		/// </summary>
		void TouchConfirm()
		{
			ServerErrorCode errorCode = DataHandler<OrderDataHandler>.Instance.WebCompleteTrade(_orderData.Id);
			if (errorCode != ServerErrorCode.NO_ERROR)
			{
				PopupManager.Instance.ShowWindow(new SimpleAlertWindow(string.Empty, Common.LocalizedStringForKey("order_not_enough")));
				return;
			}
			// The guide is told of the delivery only when the server call succeeds.
			NotificationCenter.Default.Post(GuideNotification.GuideStepInTouchOrderButtonNotification, this, _orderData.Id);
		}
	}
}
