using FairyGUI;
using GameHTTP;
using GameLib.NotificationCenter;

namespace AllianceUI
{
	/// <summary>
	/// The alliance screen (AllianceCreateNode) as a popup: it takes the symbol chosen in the symbol
	/// window, and closes with its close button or once the alliance is created or saved.
	/// </summary>
	public class AllianceCreateWindow : Window, IPopupWindow
	{
		readonly AllianceCreateNode _node;

		public string ResourceName
		{
			get { return "AllianceCreateNode"; }
		}

		public GComponent MainNode
		{
			get { return contentPane; }
		}

		public AllianceCreateWindow()
		{
			UIPackage.AddPackage("UI/ButtonUI");
			ButtonUI.ButtonUIBinder.BindAll();
			UIPackage.AddPackage("UI/AllianceUI");
			AllianceUIBinder.BindAll();
			modal = true;
			_node = AllianceCreateNode.CreateInstance();
			contentPane = _node;
			_node.closeButton.onClick.Add(Close);
		}

		protected override void OnShown()
		{
			NotificationCenter.Default.Register("AllianceSymbolSelectNotification", this, OnSymbolSelect);
			NotificationCenter.Default.Register("AllianceCreateNotification", this, OnAllianceAnswer);
			NotificationCenter.Default.Register("AllianceModifyNotification", this, OnAllianceAnswer);
		}

		protected override void OnHide()
		{
			NotificationCenter.Default.RemoveRegister(this);
		}

		void Close()
		{
			PopupManager.Instance.HideWindow(this);
		}

		void OnSymbolSelect(NotificationMessage msg)
		{
			_node.symbol = ObjectConvert.toInt(msg.UserInfo);
			_node.allianceIcon.icon = SingletonData<FileUtils>.Instance.GetFullPath("AllianceIcon" + _node.symbol + ".png");
		}

		void OnAllianceAnswer(NotificationMessage msg)
		{
			if (((HTTPMessage)msg.UserInfo).ErrorCode == ServerErrorCode.NO_ERROR)
			{
				Close();
			}
		}
	}
}
