/*
 * Shows one complex material of the furnace. SetData reads the material's id and key from a config
 * dictionary and lists what it needs in the title. The fuse button checks for an empty slot, asks
 * the handler to fuse, and posts the guide notification only when fusing succeeds.
 */
using System.Collections.Generic;
using CommonUI;
using FairyGUI;
using GameHTTP;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// One complex material of the furnace: what it takes, and its fuse button.
	/// </summary>
	public class FuseCellNode : GComponent
	{
		public GTextField titleLabel;
		public GButton fuseBtn;
		public int complexId;
		public const string URL = "ui://i5c3g3lsjjhdadiim";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			titleLabel = (GTextField)GetChildAt(0);
			fuseBtn = (GButton)GetChildAt(1);
			fuseBtn.onClick.Add(TouchFuse);
		}

		public void SetData(Dictionary<string, object> config)
		{
			complexId = config.intValue("id", 0);
			string needs = string.Empty;
			foreach (var need in DataHandler<FuseDataHandler>.Instance.GetNeeds(complexId))
			{
				// Each need adds " name xN". For example, needs of 2 and 1 give a title like "Name
				// < A x2 B x1".
				needs += string.Format(" {0} x{1}", Common.LocalizedStringForKey(need.Key), need.Count);
			}
			titleLabel.text = Common.LocalizedStringForKey(config.stringValue("key", null)) + " <" + needs;
		}

		void TouchFuse()
		{
			var handler = DataHandler<FuseDataHandler>.Instance;
			// The slot check comes first, so a full furnace shows its own message instead of the
			// not-enough one.
			if (handler.GetEmptySlot() == null)
			{
				PopupManager.Instance.ShowWindow(new SimpleAlertWindow(string.Empty, Common.LocalizedStringForKey("fuse_no_slot")));
				return;
			}
			if (handler.Fuse(complexId) != ServerErrorCode.NO_ERROR)
			{
				PopupManager.Instance.ShowWindow(new SimpleAlertWindow(string.Empty, Common.LocalizedStringForKey("order_not_enough")));
				return;
			}
			NotificationCenter.Default.Post(GuideNotification.GuideStepInTouchFuseButtonNotification, this, null);
		}
	}
}
