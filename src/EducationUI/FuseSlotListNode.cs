/*
 * Lists one pooled slot button for each slot from the fuse handler, and is visible only while the
 * furnace is unlocked. It rebuilds on the handler's DataReload and, every second, reloads each
 * button's title. Dispose removes both the timer and the registration.
 */
using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// The slots of the furnace, shown once it is open. Each second the slots count down; while a
	/// slot waits to be collected it posts GuideStepInTouchCollectComplexButtonNotification.
	/// </summary>
	public class FuseSlotListNode : GComponent
	{
		public GList slotList;
		public const string URL = "ui://i5c3g3lsjjhdadiil";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			slotList = (GList)GetChildAt(0);
			Reload();
			NotificationCenter.Default.Register(FuseDataHandler.DataReload, this, msg => Reload());
			Timers.inst.Add(1f, 0, Tick);
		}

		public override void Dispose()
		{
			Timers.inst.Remove(Tick);
			NotificationCenter.Default.RemoveRegister(this);
			base.Dispose();
		}

		void Reload()
		{
			visible = DataHandler<FuseDataHandler>.Instance.isFuseUnlocked();
			slotList.RemoveChildrenToPool();
			foreach (var slotData in DataHandler<FuseDataHandler>.Instance.GetSlotDatas())
			{
				((FuseSlotBtn)slotList.AddItemFromPool(FuseSlotBtn.URL)).SetData(slotData);
			}
		}

		void Tick(object param)
		{
			visible = DataHandler<FuseDataHandler>.Instance.isFuseUnlocked();
			bool complete = false;
			for (int i = 0; i < slotList.numChildren; i++)
			{
				FuseSlotBtn slotBtn = GetSlotBtn(i);
				slotBtn.Reload();
				// OR-ing across the slots means a single complete slot is enough.
				complete |= slotBtn.slotData.Status == FuseSlotStatus.Complete;
			}
			// Posts on every tick while the list is visible and a slot is complete, not just once.
			if (visible && complete)
			{
				NotificationCenter.Default.Post(GuideNotification.GuideStepInTouchCollectComplexButtonNotification, this, null);
			}
		}

		public FuseSlotBtn GetSlotBtn(int index)
		{
			// Returns null, without throwing, when the child at that index is not a FuseSlotBtn.
			return slotList.GetChildAt(index) as FuseSlotBtn;
		}
	}
}
