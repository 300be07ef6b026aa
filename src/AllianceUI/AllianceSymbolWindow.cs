/*
 * Builds a centered list of radio buttons, one per symbol from 1 to the configured SymbolCount,
 * with the caller's symbol preselected. Each cell keeps its symbol number in data. A click reads
 * that number back, hides the window through PopupManager and then posts the notification, which
 * AllianceCreateWindow listens for while it is shown.
 */
using FairyGUI;
using GameLib.NotificationCenter;

namespace AllianceUI
{
	/// <summary>
	/// The alliance symbols to choose from, the current one selected. Choosing one closes the
	/// window and posts AllianceSymbolSelectNotification with the symbol.
	/// </summary>
	public class AllianceSymbolWindow : Window, IPopupWindow
	{
		public string ResourceName
		{
			get { return "AllianceSymbolWindow"; }
		}

		public GComponent MainNode
		{
			get { return contentPane; }
		}

		public AllianceSymbolWindow(int symbol)
		{
			modal = true;
			contentPane = (GComponent)UIPackage.CreateObject("AllianceUI", "AllianceSymbolWindow");
			GList symbolList = contentPane.GetChild("symbolList").asList;
			int symbolCount = DataHandler<AllianceDataHandler>.Instance.AllianceConfigData.SymbolCount;
			// Symbols count from 1, so a SymbolCount of 12 gives cells symbol1 to symbol12 with
			// icons AllianceIcon1.png to AllianceIcon12.png; a symbol of 0 selects none.
			for (int i = 1; i <= symbolCount; i++)
			{
				GButton cell = symbolList.AddItemFromPool().asButton;
				cell.name = "symbol" + i;
				cell.data = i;
				cell.title = i.ToString();
				cell.icon = SingletonData<FileUtils>.Instance.GetFullPath("AllianceIcon" + i + ".png");
				cell.mode = ButtonMode.Radio;
				cell.selected = i == symbol;
			}
			symbolList.onClickItem.Add(OnClickSymbol);
			contentPane.GetChild("closeButton").onClick.Add(() => PopupManager.Instance.HideWindow(this));
			Center();
		}

		void OnClickSymbol(EventContext context)
		{
			// context.data is the clicked cell, and its data is the number stored when the list
			// was built.
			int symbol = ObjectConvert.toInt(((GObject)context.data).data);
			PopupManager.Instance.HideWindow(this);
			NotificationCenter.Default.Post("AllianceSymbolSelectNotification", this, symbol);
		}
	}
}
