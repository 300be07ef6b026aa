using DG.Tweening;
using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// The main screen's drop-down box of entries (cowboys, ...): its control button opens and
	/// closes it; it takes AniTime to move.
	/// </summary>
	public class EntryComboBox : GComponent
	{
		public GButton controlBtn;
		public EntryContentNode entryListNode;
		public BoxState state = BoxState.hidden;
		public const string URL = "ui://i5c3g3lsmavatadio6";

		const float AniTime = 0.3f;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			controlBtn = (GButton)GetChildAt(0);
			entryListNode = (EntryContentNode)GetChildAt(1);
			controlBtn.onClick.Add(controlBtnEvent);
		}

		public void controlBtnEvent()
		{
			if (state == BoxState.show)
			{
				state = BoxState.moving;
				Timers.inst.Add(AniTime, 1, param =>
				{
					entryListNode.visible = false;
					state = BoxState.hidden;
				});
			}
			else if (state == BoxState.hidden)
			{
				dropEntryList(null);
			}
		}

		/// <summary>
		/// Opens the box; the callback runs once it is open.
		/// </summary>
		public void dropEntryList(TweenCallback callback)
		{
			if (state == BoxState.show)
			{
				if (callback != null)
				{
					callback();
				}
				return;
			}
			state = BoxState.moving;
			entryListNode.visible = true;
			Timers.inst.Add(AniTime, 1, param =>
			{
				state = BoxState.show;
				NotificationCenter.Default.Post(GuideNotification.GuideStepInEntryComboxBoxShowNotification, this, null);
				if (callback != null)
				{
					callback();
				}
			});
		}

		/// <summary>
		/// Opens the box to show an entry that has just been unlocked.
		/// </summary>
		public void playUnlockAni()
		{
			dropEntryList(null);
		}
	}
}
