/*
 * Shows and acts on the data of one furnace slot. Reload titles the slot as empty, as ready to
 * collect, or with the minutes and seconds left. A tap collects a complete slot, or for a fusing
 * slot asks the player to confirm the speed-up cost and shows an alert if spending fails.
 */
using CommonUI;
using FairyGUI;
using GameHTTP;

namespace EducationUI
{
	/// <summary>
	/// One furnace slot: a fusing slot offers a speed-up, a complete one is collected.
	/// </summary>
	public class FuseSlotBtn : GButton
	{
		public GLoader complexIcon;
		public FuseSlotData slotData;
		public const string URL = "ui://i5c3g3lsjjhdadiik";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			complexIcon = (GLoader)GetChildAt(0);
			onClick.Add(TouchSlot);
		}

		public void SetData(FuseSlotData data)
		{
			slotData = data;
			Reload();
		}

		public void Reload()
		{
			FuseSlotStatus status = slotData.Status;
			if (status == FuseSlotStatus.Empty)
			{
				title = Common.LocalizedStringForKey("fuse_slot_empty");
				return;
			}
			string complexKey = DataHandler<FuseDataHandler>.Instance.GetComplexConfig(slotData.ComplexId).stringValue("key", null);
			// Seconds left are measured against NTP time. For example, 125 seconds shows as
			// "2:05".
			int seconds = slotData.EndTime - NTPManger.Instance.time;
			title = Common.LocalizedStringForKey(complexKey) + " " + (status == FuseSlotStatus.Complete ? Common.LocalizedStringForKey("fuse_collect") : string.Format("{0}:{1:00}", seconds / 60, seconds % 60));
		}

		void TouchSlot()
		{
			var handler = DataHandler<FuseDataHandler>.Instance;
			FuseSlotStatus status = slotData.Status;
			// Tapping an empty slot does nothing.
			if (status == FuseSlotStatus.Complete)
			{
				handler.Collect(slotData);
			}
			else if (status == FuseSlotStatus.Fusing)
			{
				// The slot and its cost are captured at tap time, so the confirm callback speeds
				// up the slot that was tapped even if slotData changes.
				FuseSlotData data = slotData;
				ObjectKeyCount cost = handler.GetSpeedupCost(data);
				PopupManager.Instance.ShowWindow(new SpendConfirmWindow(cost, () =>
				{
					if (handler.Speedup(data, cost) != ServerErrorCode.NO_ERROR)
					{
						PopupManager.Instance.ShowWindow(new SimpleAlertWindow(string.Empty, Common.LocalizedStringForKey("spend_not_enough")));
					}
				}));
			}
		}
	}
}
