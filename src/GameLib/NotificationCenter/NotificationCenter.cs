using System.Collections.Generic;

namespace GameLib.NotificationCenter
{
	/// <summary>
	/// Delivers named notifications to the handlers registered for them. A handler is kept under its
	/// owner, so an owner can remove all of its handlers for a name at once.
	/// </summary>
	public class NotificationCenter
	{
		public static readonly NotificationCenter Default = new NotificationCenter();

		class Entry
		{
			public object owner;
			public NotificationDelegate handler;
		}

		readonly Dictionary<string, List<Entry>> _entries = new Dictionary<string, List<Entry>>();

		public void Register(string name, object owner, NotificationDelegate handler)
		{
			List<Entry> list;
			if (!_entries.TryGetValue(name, out list))
			{
				list = new List<Entry>();
				_entries.Add(name, list);
			}
			list.Add(new Entry { owner = owner, handler = handler });
		}

		/// <summary>
		/// A null handler removes every handler of the owner for that name.
		/// </summary>
		public void RemoveRegister(string name, object owner, NotificationDelegate handler)
		{
			List<Entry> list;
			if (_entries.TryGetValue(name, out list))
			{
				list.RemoveAll(e => Equals(e.owner, owner) && (handler == null || e.handler.Equals(handler)));
			}
		}

		/// <summary>
		/// Removes every handler of the owner, under every name.
		/// </summary>
		public void RemoveRegister(object owner)
		{
			foreach (var list in _entries.Values)
			{
				list.RemoveAll(e => Equals(e.owner, owner));
			}
		}

		/// <summary>
		/// Not immediately: delivered on the next frame.
		/// </summary>
		public void Post(string name, object source = null, object userInfo = null, bool immediately = true)
		{
			if (!immediately)
			{
				FairyGUI.Timers.inst.CallLater(param => Post(name, source, userInfo, true));
				return;
			}
			List<Entry> list;
			if (!_entries.TryGetValue(name, out list))
			{
				return;
			}
			var message = NotificationMessage.CreateMessage(name, source, userInfo);
			foreach (var entry in list.ToArray())
			{
				if (list.Contains(entry))
				{
					entry.handler(message);
				}
			}
			message.Dispose();
		}
	}
}
