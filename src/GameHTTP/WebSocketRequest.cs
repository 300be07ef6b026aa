/*
 * Builds HTTPRequest objects marked as WebSocket requests that send the user id as a parameter.
 * CreateRequest allocates a new instance each time. Clear and Dispose have empty bodies, and
 * HandleResponse runs the base handling before calling Dispose.
 */
namespace GameHTTP
{
	public class WebSocketRequest : HTTPRequest 	
	{
		WebSocketRequest (string module, string action, OnResponse callback)
		{
			SetBase (module, action, callback);
			OnInit ();
		}
			
		//==============对象池==================
		//none

		public static WebSocketRequest CreateRequest(string module, string action, OnResponse callback)
		{
			return new WebSocketRequest (module, action, callback);
		}

		public static void Clear()
		{
		}

		/// <summary>
		/// Base setup runs first, so these two assignments override whatever base.OnInit sets.
		/// </summary>
		protected override void OnInit()
		{
			base.OnInit ();
			SetUserIdAsParam = true;
			_type = ProtocolType.WebSocket;
		}

		public void Dispose() 
		{
		}

		private void SetBase (string module, string action, OnResponse callback)
		{
			this.module = module;
			this.action = action;
			// A null callback is skipped so that no null delegate is added to OnResponse.
			if (callback != null) 
			{
				this.OnResponse += callback;
			}
		}

		private void Reset(string module, string action, OnResponse callback)
		{
			// Earlier callbacks are removed before the new one is added. ResetStatus sets
			// SetUserIdAsParam to false, which is why it is set to true again afterwards.
			ClearCallback ();
			SetBase (module, action, callback);

			ResetStatus ();
			InitCommonParams ();
			SetUserIdAsParam = true;
			_type = ProtocolType.WebSocket;
		}

		/// <summary>
		/// Restores defaults: a timeout of 15, one retry and one restart, counters at 0, status
		/// None, and no user data.
		/// </summary>
		private void ResetStatus ()
		{
			IndicatorDelay = 0.5f;
			ShowActivityIndicator = false;

			WaitResponse = true;
			RetryCount = 1;
			RestartCount = 1;
			TimeOut = 15;
			UseFloatConfirm = false;
			SetUserIdAsParam = false;

			_currentRetryCount = 0;
			_currentRestartCount = 0;

			_status = HTTPRequestStatus.None;
			userData = null;
			IndicatorType = ActivityIndicatorType.Always;
			PopupType = ErrorPopupType.Restart;
		}

		public override void HandleResponse(HTTPMessage message)
		{
			base.HandleResponse (message);
			Dispose ();
		}
	}
}
