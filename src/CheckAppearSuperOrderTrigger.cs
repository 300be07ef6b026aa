using System.Collections.Generic;
using GameHTTP;
using EducationUI;
public class CheckAppearSuperOrderTrigger : GuideTrigger 
{
	private const string CheckAppearSuperOrderTriggerKey = "CheckAppearSuperOrderTrigger";
	public CheckAppearSuperOrderTrigger()
	{
		// Registered under this class's key. ClearNotification must remove it with the same name
		// and key.
		GameLib.NotificationCenter.NotificationCenter.Default.Register("CompleteTradeResult", CheckAppearSuperOrderTriggerKey, CompleteTradeResultEvent);
	}

	private void CompleteTradeResultEvent(GameLib.NotificationCenter.NotificationMessage msg)
	{
		WebSocketMessage webSocketMessage = msg.UserInfo as WebSocketMessage;
		// Replies with a non-zero ErrorCode are ignored.
		if ((int)webSocketMessage.ErrorCode != 0)
		{
			return;
		}
		// Only Data.changeObject.trade.main is read. If that level is null, nothing is checked.
		Dictionary<string, object> dictionary = ObjectConvert.toDictionary(webSocketMessage.Data, null);
		Dictionary<string, object> dictionary2 = DictionaryConvert.dictionaryValue<string, object>(dictionary, "changeObject", null);
		Dictionary<string, object> dictionary3 = DictionaryConvert.dictionaryValue<string, object>(dictionary2, "trade", null);
		Dictionary<string, object> dictionary4 = DictionaryConvert.dictionaryValue<string, object>(dictionary3, "main", null);
		if (dictionary4 == null)
		{
			return;
		}
		// Each entry that carries superTradeEndTime runs the check. For example, two such entries
		// run it twice in one event.
		using (Dictionary<string, object>.ValueCollection.Enumerator enumerator = dictionary4.Values.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				object current = enumerator.Current;
				Dictionary<string, object> dictionary5 = ObjectConvert.toDictionary(current, null);
				bool flag = DictionaryConvert.containsKey<string, object>(dictionary5, "superTradeEndTime");
				if (flag)
				{
					CheckCanOperation();
				}
			}
		}
	}

	protected override void ClearNotification()
	{
		GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("CompleteTradeResult", CheckAppearSuperOrderTriggerKey, CompleteTradeResultEvent);
	}

	protected override void CheckTrigger()
	{
		// Reset first so that every early return leaves the trigger off.
		base.Triggered = false;
		if (EducationNode.educationNode == null)
		{
			return;
		}
		// Fires only on the trade page and only with no popup on top.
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
