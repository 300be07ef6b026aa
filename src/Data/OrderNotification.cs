/// <summary>
/// Names of the order notifications, as strings to post or register.
/// </summary>
public class OrderNotification
{
	public const string DataReload = "OrderDataReload";
	public const string SingleDataReload = "OrderSingleDataReload";
	public const string CompleteTradeResult = "CompleteOrderResult";
}
