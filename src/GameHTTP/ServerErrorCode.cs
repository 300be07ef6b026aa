/// <summary>
/// Codes in a server answer. The names of success are all 0, as the game's code checks under each of
/// them; the client's own failures are negative.
/// </summary>
public enum ServerErrorCode
{
	NO_ERROR = 0,
	Ok = 0,
	NoError = 0,
	SUCCEED = 0,
	Success = 0,
	MESSAGE_DECODE_FAIL = -1,
	NETWORK_ERROR = -2,
	TIME_OUT = -3,
	USER_NOT_FOUND = 1001,
	OBJECT_NOT_ENOUGH = 1101,
	ILLEGAL_TRADE_ID = 2001,
	GIFT_PACK_BUY_LIMIT = 3001,
}
