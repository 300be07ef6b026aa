/*
 * Carries a notification's name, sender and attached data as EventArgs, with values settable only
 * through construction or pooled reuse. CreateMessage takes an instance from the static queue and
 * overwrites all three values, or constructs one when the queue is empty. Dispose returns it to
 * the queue, and Clear empties it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameLib.NotificationCenter
{
	/// <summary>
	/// 消息体
	/// </summary>
	public class NotificationMessage: EventArgs
	{
		public NotificationMessage(string message,object source,object userInfo)
		{
			SetMessage(message, source, userInfo);
		}

		/// <summary>
		/// 消息标题
		/// </summary>
		/// <value>The message.</value>
		public string Message
		{
			get; 
			private set;
		}

		/// <summary>
		/// 发送者
		/// </summary>
		/// <value>The source.</value>
		public object Source
		{
			get;
			private set;
		}

		/// <summary>
		/// 附带的数据
		/// </summary>
		/// <value>The user info.</value>
		public object UserInfo
		{
			get;
			private set;
		}

		//==============对象池==================
		public static Queue<NotificationMessage> messagePools = new Queue<NotificationMessage>();
		
		public static NotificationMessage CreateMessage(string message,object source,object userInfo)
		{
			NotificationMessage response;
			if (messagePools.Count > 0) {
				response = messagePools.Dequeue ();
				response.Reset(message,source,userInfo);
			} else {
				response = new NotificationMessage (message, source, userInfo);
			}
			
			return response;
		}
		
		public static void Clear()
		{
			messagePools.Clear ();
		}
		
		/// <summary>
		/// All three values are set on every call, so a reused instance keeps nothing from its
		/// previous use.
		/// </summary>
		private void SetMessage(string message,object source,object userInfo)
		{	
			Source = source;
			Message = message;
			UserInfo = userInfo;
		}
		
		private void Reset(string message,object source,object userInfo)
		{
			SetMessage (message, source, userInfo);
		}
		
		/// <summary>
		/// The object may go to the next CreateMessage call with new values, so no reference to it
		/// should be kept after this.
		/// </summary>
		public void Dispose()
		{
			NotificationMessage.messagePools.Enqueue (this);
		}
	}
}
