using FairyGUI;

namespace CommonUI
{
	/// <summary>
	/// A message with one button, whose text is the localized text of sureKey; the button closes
	/// the window.
	/// </summary>
	public class AlertSurePopupWindow : Window, IPopupWindow
	{
		public string ResourceName
		{
			get { return "AlertSurePopupWindow"; }
		}

		public GComponent MainNode
		{
			get { return contentPane; }
		}

		public AlertSurePopupWindow(string title, string content, string sureKey)
		{
			modal = true;
			contentPane = (GComponent)UIPackage.CreateObject("CommonUI", "AlertSurePopupWindow");
			contentPane.GetChild("title").text = title;
			contentPane.GetChild("content").text = content;
			var sureBtn = contentPane.GetChild("sureBtn");
			sureBtn.text = Common.LocalizedStringForKey(sureKey, true);
			sureBtn.onClick.Add(() => PopupManager.Instance.HideWindow(this));
			Center();
		}
	}
}
