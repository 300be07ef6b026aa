/*
 * Holds the error code, message and data of one server answer. It is read from a decoded
 * dictionary, or made by CreateError for failures found on the client.
 */
using System.Collections.Generic;

namespace GameHTTP
{
	/// <summary>
	/// A server answer: {"errorCode": n, "errorMsg": "...", "data": {...}}.
	/// </summary>
	public class HTTPMessage
	{
		protected ServerErrorCode _errorCode;
		protected string _errorMsg;
		protected object _data;

		protected HTTPMessage()
		{
		}

		public HTTPMessage(Dictionary<string, object> message)
		{
			Init(message);
		}

		public static HTTPMessage CreateError(ServerErrorCode errorCode, string errorMsg)
		{
			return new HTTPMessage { _errorCode = errorCode, _errorMsg = errorMsg };
		}

		public ServerErrorCode ErrorCode
		{
			get { return _errorCode; }
		}

		public string ErrorMsg
		{
			get { return _errorMsg; }
		}

		public object Data
		{
			get { return _data; }
		}

		protected virtual void Init(Dictionary<string, object> message)
		{
			// A null dictionary, as from a body that could not be decoded, becomes
			// MESSAGE_DECODE_FAIL with no data.
			if (message == null)
			{
				_errorCode = ServerErrorCode.MESSAGE_DECODE_FAIL;
				_errorMsg = "Message decode failed";
				_data = null;
				return;
			}
			// A missing errorCode reads as 0, which is NO_ERROR, so an answer without the field
			// counts as success.
			_errorCode = (ServerErrorCode)message.intValue("errorCode", 0);
			_errorMsg = message.stringValue("errorMsg", string.Empty);
			_data = message.objectValue("data", null);
		}
	}
}
