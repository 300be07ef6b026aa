/*
 * Chooses how HTTPRequest.Send delivers: by HTTP coroutine or over the WebSocket.
 */
namespace GameHTTP
{
	public enum ProtocolType
	{
		HTTP,
		WebSocket,
	}
}
