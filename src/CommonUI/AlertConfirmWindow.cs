using System;
using FairyGUI;

namespace CommonUI
{
	/// <summary>
	/// A question with a sure and a cancel button; either closes the window, sure then runs its action.
	/// </summary>
	public class AlertConfirmWindow : Window, IPopupWindow
	{
		public AlertConfirmNode mainNode;

		public string ResourceName
		{
			get { return "AlertConfirmNode"; }
		}

		public GComponent MainNode
		{
			get { return contentPane; }
		}

		public AlertConfirmWindow(string content, Action sureAction)
		{
			UIObjectFactory.SetPackageItemExtension(AlertConfirmNode.URL, typeof(AlertConfirmNode));
			modal = true;
			mainNode = (AlertConfirmNode)UIPackage.CreateObject("CommonUI", "AlertConfirmNode");
			contentPane = mainNode;
			mainNode.content.text = content;
			mainNode.cancelButton.onClick.Add(() => PopupManager.Instance.HideWindow(this));
			mainNode.sureButton.onClick.Add(() =>
			{
				PopupManager.Instance.HideWindow(this);
				sureAction();
			});
			Center();
		}
	}
}
