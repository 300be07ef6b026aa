/*
 * Wraps a message received over the WebSocket. The outer dictionary carries answer,
 * requestDataMd5, time and a JSON string under message, and the decoded inner dictionary goes to
 * HTTPMessage.Init. Instances are recycled through a static queue: CreateResponse reuses a queued
 * one via Reset or builds a new one, Dispose returns it, and Clear empties the queue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


namespace GameHTTP
{
	public class WebSocketMessage : HTTPMessage 
	{
		private Dictionary<string, object> _message = null;		//发送的数据 

		private string _answer;
		private string _requestDataMd5;
		private float _time;

		public WebSocketMessage(Dictionary<string, object> message)
		{
			Init (message);
		}

		public string Answer {
			get { return _answer ; }
		}

		public string RequestDataMd5 {
			get { return _requestDataMd5 ; }
		}

		public float Time {
			get { return _time ; }
		}

		//==============对象池==================
		public static Queue<WebSocketMessage> responsePools = new Queue<WebSocketMessage>();

		public static WebSocketMessage CreateResponse(Dictionary<string, object> message)
		{
			WebSocketMessage response;
			if (responsePools.Count > 0) {
				response = responsePools.Dequeue ();
				response.Reset (message);
			} else {
				response = new WebSocketMessage (message);
			}

			return response;
		}

		public static void Clear()
		{
			responsePools.Clear ();
		}

		protected override void Init(Dictionary<string, object> message)
		{
			_message = message;
			_answer = _message.stringValue ("answer");
			_requestDataMd5 = _message.stringValue ("requestDataMd5");
			// time falls back to 0 when the key is absent.
			_time = _message.floatValue ("time", 0);

			string payloadText = _message.stringValue ("message");
			// A missing or empty payload sets MESSAGE_DECODE_FAIL and a message instead of calling
			// base.Init.
			if (String.IsNullOrEmpty (payloadText)) {
				_errorCode = ServerErrorCode.MESSAGE_DECODE_FAIL;
				_errorMsg = "Message decode failed";
			} else {
				var payload = JsonParse.DeserializeObject<Dictionary<string,object>> (payloadText);
				base.Init (payload);
			}
		}

		public void Reset(Dictionary<string, object> message)
		{
			Init (message);
		}

		/// <summary>
		/// After this the instance may be handed out again by CreateResponse with new contents, so
		/// callers must drop their reference.
		/// </summary>
		public void Dispose()
		{
			WebSocketMessage.responsePools.Enqueue (this);
		}
	}
}
