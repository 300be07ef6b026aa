/*
 * Keeps one WebSocket connection and matches answers to requests by id. Open connects and reads on
 * a background task, which only queues connect events and received text. Update, hooked to the
 * FairyGUI timer, drains both queues so handlers run on the main thread. Send records each request
 * in _pending under a new id and writes its frame on another task. Update hands each answer to its
 * request. Any request older than its TimeOut is resent, or it gets TIME_OUT.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using GameLib.NotificationCenter;
using UnityEngine;

namespace GameHTTP
{
	/// <summary>
	/// The WebSocket to the game's server. Each request goes out as
	/// {"answer": id, "module", "action", "params"}; the answer with the same id is handed to the
	/// request on the main thread, in the frame update. Posts "Opened" once connected.
	/// </summary>
	public class WebSocketManager
	{
		public static readonly WebSocketManager Instance = new WebSocketManager();

		class Pending
		{
			public HTTPRequest request;
			public float sentTime;
		}

		ClientWebSocket _socket;
		int _nextId;
		/// <summary>
		/// Read and written by Send and Update; the background tasks touch only the concurrent
		/// queues.
		/// </summary>
		readonly Dictionary<string, Pending> _pending = new Dictionary<string, Pending>();
		readonly ConcurrentQueue<string> _received = new ConcurrentQueue<string>();
		readonly ConcurrentQueue<string> _events = new ConcurrentQueue<string>();
		/// <summary>
		/// Lets one send run at a time, as ClientWebSocket allows only one outstanding SendAsync.
		/// </summary>
		readonly SemaphoreSlim _sendLock = new SemaphoreSlim(1, 1);

		public bool IsOpen
		{
			get { return _socket != null && _socket.State == WebSocketState.Open; }
		}

		public void Open()
		{
			// Any old socket is aborted and Update unhooked first, so Update stays registered only
			// once.
			Close();
			var socket = new ClientWebSocket();
			_socket = socket;
			FairyGUI.Timers.inst.AddUpdate(Update);
			// An exception in connecting or receiving ends this task, and it is only logged.
			Task.Run(async () =>
			{
				try
				{
					await socket.ConnectAsync(new Uri(CommonConfig.WebSocketUrl), CancellationToken.None);
					_events.Enqueue("Opened");
					await Receive(socket);
				}
				catch (Exception e)
				{
					Debug.Log("WebSocket: " + e.Message);
				}
			});
		}

		public void Close()
		{
			if (_socket != null)
			{
				_socket.Abort();
				_socket = null;
			}
			FairyGUI.Timers.inst.Remove(Update);
		}

		async Task Receive(ClientWebSocket socket)
		{
			var buffer = new byte[64 * 1024];
			// A message may span several reads, so text collects chunks until EndOfMessage.
			var text = new StringBuilder();
			while (socket.State == WebSocketState.Open)
			{
				var result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
				if (result.MessageType == WebSocketMessageType.Close)
				{
					break;
				}
				text.Append(Encoding.UTF8.GetString(buffer, 0, result.Count));
				if (result.EndOfMessage)
				{
					_received.Enqueue(text.ToString());
					text.Clear();
				}
			}
		}

		public void Send(HTTPRequest request)
		{
			if (!IsOpen)
			{
				// When the socket is not open, the request fails at once with NETWORK_ERROR
				// through its usual HandleResponse path.
				request.HandleResponse(HTTPMessage.CreateError(ServerErrorCode.NETWORK_ERROR, "not connected"));
				return;
			}
			// Ids count up from 1 as strings, matching the answer field that Update reads.
			var id = (++_nextId).ToString();
			_pending[id] = new Pending { request = request, sentTime = Time.time };
			var frame = JsonParse.SerializeObject(new Dictionary<string, object>
			{
				{ "answer", id }, { "module", request.module }, { "action", request.action }, { "params", request.Params },
			});
			// Captured so that a later Open or Close does not change which socket this frame goes
			// to.
			var socket = _socket;
			Task.Run(async () =>
			{
				await _sendLock.WaitAsync();
				try
				{
					await socket.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(frame)), WebSocketMessageType.Text, true, CancellationToken.None);
				}
				catch (Exception e)
				{
					Debug.Log("WebSocket send: " + e.Message);
				}
				finally
				{
					_sendLock.Release();
				}
			});
		}

		void Update(object param)
		{
			string text;
			// Each queued event name, such as Opened, is posted as a notification.
			while (_events.TryDequeue(out text))
			{
				NotificationCenter.Default.Post(text);
			}
			while (_received.TryDequeue(out text))
			{
				// A frame that does not decode, or has no answer field, yields an empty id.
				// Unknown ids, including late answers to requests already timed out, are skipped.
				var frame = JsonParse.DeserializeObject<Dictionary<string, object>>(text) ?? new Dictionary<string, object>();
				Pending pending;
				var id = frame.stringValue("answer", string.Empty);
				if (!_pending.TryGetValue(id, out pending))
				{
					continue;
				}
				_pending.Remove(id);
				var message = WebSocketMessage.CreateResponse(frame);
				pending.request.HandleResponse(message);
				// The message is disposed right after HandleResponse, so the request's handlers
				// must not keep it.
				message.Dispose();
			}
			// Loops over a copy because entries are removed, and resends add new ones, during the
			// loop. For example, with TimeOut 15 and a send at time 10, the request is resent or
			// failed from time 25.
			foreach (var pair in new List<KeyValuePair<string, Pending>>(_pending))
			{
				var request = pair.Value.request;
				if (Time.time - pair.Value.sentTime < request.TimeOut)
				{
					continue;
				}
				_pending.Remove(pair.Key);
				if (request.TryAgain())
				{
					request.Send();
				}
				else
				{
					request.HandleResponse(HTTPMessage.CreateError(ServerErrorCode.TIME_OUT, "time out"));
				}
			}
		}
	}
}
