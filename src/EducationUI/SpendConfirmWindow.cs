/*
 * A modal window whose content is a SpeedupFusePopupNode. The cost text fills the localized
 * spend_confirm format with the count first, then the item's localized name. Both buttons hide the
 * window through PopupManager, and the sure button runs sureAction before hiding it.
 */
using System;
using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// Asks before spending: shows the cost, and its sure button runs the spending.
	/// </summary>
	public class SpendConfirmWindow : Window, IPopupWindow
	{
		public SpeedupFusePopupNode mainNode;

		public string ResourceName
		{
			get { return "SpendConfirmWindow"; }
		}

		public GComponent MainNode
		{
			get { return mainNode; }
		}

		public SpendConfirmWindow(ObjectKeyCount cost, Action sureAction)
		{
			modal = true;
			mainNode = SpeedupFusePopupNode.CreateInstance();
			contentPane = mainNode;
			mainNode.costLabel.text = string.Format(Common.LocalizedStringForKey("spend_confirm"), cost.Count, Common.LocalizedStringForKey(cost.Key));
			mainNode.sureBtn.onClick.Add(() =>
			{
				sureAction();
				CloseBtnEvent();
			});
			mainNode.closeBtn.onClick.Add(CloseBtnEvent);
		}

		public void CloseBtnEvent()
		{
			PopupManager.Instance.HideWindow(this);
		}
	}
}
