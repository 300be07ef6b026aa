using System;
using FairyGUI;

namespace CommonUI
{
	/// <summary>
	/// A message with an OK button, and a cancel button when a cancel action is given; either button
	/// closes the window, then runs its action.
	/// </summary>
	public class SimpleAlertWindow : Window, IPopupWindow
	{
		readonly Action _okAction;
		readonly Action _cancelAction;

		public string ResourceName
		{
			get { return "SimpleAlertWindow"; }
		}

		public GComponent MainNode
		{
			get { return contentPane; }
		}

		public SimpleAlertWindow(string title, string message, Action okAction = null, Action cancelAction = null)
		{
			_okAction = okAction;
			_cancelAction = cancelAction;
			modal = true;
			contentPane = (GComponent)UIPackage.CreateObject("CommonUI", "SimpleAlertWindow");
			contentPane.GetChild("title").text = title;
			contentPane.GetChild("message").text = message;
			contentPane.GetChild("okBtn").text = Common.LocalizedStringForKey("OK", true);
			contentPane.GetChild("okBtn").onClick.Add(() => Close(_okAction));
			var cancelBtn = contentPane.GetChild("cancelBtn");
			cancelBtn.text = Common.LocalizedStringForKey("Cancel", true);
			cancelBtn.visible = cancelAction != null;
			cancelBtn.onClick.Add(() => Close(_cancelAction));
			Center();
		}

		void Close(Action action)
		{
			PopupManager.Instance.HideWindow(this);
			if (action != null)
			{
				action();
			}
		}
	}
}
