/*
 * Builds a call to the game server and sends it over HTTP or over the WebSocket. Callers adjust
 * fields and params after construction, then call RequestStart. RequestStart adds the user id if
 * asked, shows the loading indicator and sends. HTTPRoutine posts the JSON body and waits up to
 * TimeOut seconds. On a timeout or network error it sends again while TryAgain allows. The final
 * result goes through HandleResponse, which hides the indicator and may show a restart alert
 * before calling OnResponse.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace GameHTTP
{
	/// <summary>
	/// A request to the game's server, over HTTP (POST of {"module","action","params"} to
	/// url/module/action) or over the WebSocket. The answer reaches OnResponse once; a request
	/// that times out or fails on the network is sent again up to RetryCount times.
	/// </summary>
	public class HTTPRequest
	{
		public string module;
		public string action;
		public string url;
		public event OnResponse OnResponse;

		public float IndicatorDelay;
		public bool ShowActivityIndicator;
		public bool WaitResponse;
		public int RetryCount;
		public int RestartCount;
		public float TimeOut;
		public bool UseFloatConfirm;
		public bool SetUserIdAsParam;
		public object userData;
		public ActivityIndicatorType IndicatorType;
		public ErrorPopupType PopupType;

		/// <summary>
		/// Tries used so far. It is never reset, so with RetryCount 1 a request is sent at most
		/// twice.
		/// </summary>
		protected int _currentRetryCount;
		protected int _currentRestartCount;
		protected HTTPRequestStatus _status;
		protected ProtocolType _type;
		protected Dictionary<string, object> _params = new Dictionary<string, object>();

		protected HTTPRequest()
		{
		}

		public HTTPRequest(string module, string action, OnResponse callback)
		{
			this.module = module;
			this.action = action;
			if (callback != null)
			{
				this.OnResponse += callback;
			}
			// OnInit sets the defaults and resets the params, so callers change fields and params
			// after construction.
			OnInit();
		}

		public Dictionary<string, object> Params
		{
			get { return _params; }
		}

		protected virtual void OnInit()
		{
			IndicatorDelay = 0.5f;
			ShowActivityIndicator = false;
			WaitResponse = true;
			RetryCount = 1;
			RestartCount = 1;
			TimeOut = 15;
			UseFloatConfirm = false;
			SetUserIdAsParam = false;
			IndicatorType = ActivityIndicatorType.Always;
			PopupType = ErrorPopupType.Restart;
			_type = ProtocolType.HTTP;
			InitCommonParams();
		}

		protected void InitCommonParams()
		{
			_params.Clear();
			// Every request carries the app version; any earlier params are cleared first.
			_params["version"] = Application.version;
		}

		protected void ClearCallback()
		{
			OnResponse = null;
		}

		public void SetParams(string key, object value)
		{
			_params[key] = value;
		}

		public void RequestStart()
		{
			if (SetUserIdAsParam)
			{
				// Added at send time, so the current user's id goes out.
				_params["userId"] = DataHandler<UserDataHandler>.Instance.GameUserData.userId;
			}
			if (IndicatorType != ActivityIndicatorType.None)
			{
				GlobalController.Instance.ShowNetworkLoading(this, IndicatorDelay);
			}
			Send();
		}

		/// <summary>
		/// True while another try is allowed; counts the try.
		/// </summary>
		internal bool TryAgain()
		{
			if (_currentRetryCount >= RetryCount)
			{
				return false;
			}
			_currentRetryCount++;
			return true;
		}

		internal void Send()
		{
			if (_type == ProtocolType.WebSocket)
			{
				WebSocketManager.Instance.Send(this);
			}
			else
			{
				CoroutineUtils.Instance.StartCoroutine(HTTPRoutine());
			}
		}

		IEnumerator HTTPRoutine()
		{
			var body = new Dictionary<string, object> { { "module", module }, { "action", action }, { "params", _params } };
			// A null url falls back to CommonConfig.ServerUrl, with module and action appended as
			// a path: module shop and action buy end in "shop/buy". Passing a body makes WWW send
			// a POST.
			var www = new WWW((url ?? CommonConfig.ServerUrl) + module + "/" + action, Encoding.UTF8.GetBytes(JsonParse.SerializeObject(body)), new Dictionary<string, string>());
			// Time.time is scaled game time, so the deadline counts scaled seconds from the start
			// of this routine.
			float endTime = Time.time + TimeOut;
			while (!www.isDone && Time.time < endTime)
			{
				yield return null;
			}
			if (!www.isDone || !string.IsNullOrEmpty(www.error))
			{
				if (TryAgain())
				{
					Send();
				}
				else
				{
					HandleResponse(HTTPMessage.CreateError(www.isDone ? ServerErrorCode.NETWORK_ERROR : ServerErrorCode.TIME_OUT, www.isDone ? www.error : "time out"));
				}
				// A resend starts a new routine and this one ends; OnResponse is not called for
				// the failed try.
				yield break;
			}
			// If decoding yields null, HTTPMessage turns it into MESSAGE_DECODE_FAIL.
			HandleResponse(new HTTPMessage(JsonParse.DeserializeObject<Dictionary<string, object>>(www.text)));
		}

		public virtual void HandleResponse(HTTPMessage message)
		{
			if (IndicatorType != ActivityIndicatorType.None)
			{
				GlobalController.Instance.HideNetworkLoading(this);
			}
			// Errors are logged, and with PopupType Restart an alert offers a restart. OnResponse
			// still runs afterwards, so callers see failures too.
			if (message.ErrorCode != ServerErrorCode.NO_ERROR)
			{
				Debug.Log(string.Format("request {0}/{1} failed: {2} {3}", module, action, message.ErrorCode, message.ErrorMsg));
				if (PopupType == ErrorPopupType.Restart)
				{
					var window = new CommonUI.SimpleAlertWindow(Common.LocalizedStringForKey("Network error", true), message.ErrorMsg, () =>
					{
						GlobalController.Instance.Restart();
					});
					PopupManager.Instance.ShowWindow(window);
				}
			}
			if (OnResponse != null)
			{
				OnResponse(this, message);
			}
		}
	}
}
