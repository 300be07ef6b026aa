/*
 * Guide trigger driven by CompleteTradeResult messages. A successful server reply is unpacked
 * through nested dictionaries, and an entry in changeObject.trade.main that carries a
 * superTradeEndTime key starts a check. CheckTrigger then passes only on the trade page with no
 * popup on top.
 */
using System.Collections.Generic;
using GameHTTP;
using EducationUI;
public class CheckAppearSuperOrderTrigger : GuideTrigger 
{
	private const string CheckAppearSuperOrderTriggerKey = "CheckAppearSuperOrderTrigger";
	public CheckAppearSuperOrderTrigger()
	{
		GameLib.NotificationCenter.NotificationCenter.Default.Register("CompleteTradeResult", CheckAppearSuperOrderTriggerKey, CompleteTradeResultEvent);
	}

	private void CompleteTradeResultEvent(GameLib.NotificationCenter.NotificationMessage msg)
	{
		WebSocketMessage webSocketMessage = msg.UserInfo as WebSocketMessage;
		// Error replies are ignored, so a failed trade never prompts the guide.
		if (webSocketMessage.ErrorCode != ServerErrorCode.NO_ERROR)
		{
			return;
		}
		// The path is data, then changeObject, then trade, then main. Each lookup passes null as
		// its default, and only the final main map is null-checked before iterating.
		Dictionary<string, object> data = ObjectConvert.toDictionary(webSocketMessage.Data, null);
		Dictionary<string, object> changeObject = DictionaryConvert.dictionaryValue<string, object>(data, "changeObject", null);
		Dictionary<string, object> trade = DictionaryConvert.dictionaryValue<string, object>(changeObject, "trade", null);
		Dictionary<string, object> tradeMain = DictionaryConvert.dictionaryValue<string, object>(trade, "main", null);
		if (tradeMain == null)
		{
			return;
		}
		// Each entry holding superTradeEndTime calls CheckCanOperation; entries without that key
		// are skipped.
		foreach (object tradeEntry in tradeMain.Values)
		{
			Dictionary<string, object> tradeData = ObjectConvert.toDictionary(tradeEntry, null);
			if (DictionaryConvert.containsKey<string, object>(tradeData, "superTradeEndTime"))
			{
				CheckCanOperation();
			}
		}
	}

	protected override void ClearNotification()
	{
		GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("CompleteTradeResult", CheckAppearSuperOrderTriggerKey, CompleteTradeResultEvent);
	}

	protected override void CheckTrigger()
	{
		base.Triggered = false;
		if (EducationNode.educationNode == null)
		{
			return;
		}
		if (EducationNode.educationNode.page.selectedPage != "trade")
		{
			return;
		}
		IPopupWindow topWindow = SingletonData<PopupManager>.Instance.GetTopWindow();
		if (topWindow != null)
		{
			return;
		}
		base.Triggered = true;
	}
}
