// Stand-in for FairyGUI's events and timers, driven by the player stand-in's frames.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public delegate void EventCallback0();
    public delegate void EventCallback1(EventContext context);
    public delegate void TimerCallback(object param);

    public class EventContext
    {
        public object sender;
        public string type;
        public object data;
        internal bool stopped;

        public void StopPropagation()
        {
            stopped = true;
        }
    }

    public class EventListener
    {
        readonly List<Delegate> _callbacks = new List<Delegate>();
        readonly object _owner;
        readonly string _type;

        public EventListener(object owner, string type)
        {
            _owner = owner;
            _type = type;
        }

        /// <summary>
        /// Adding a callback that is already here adds it a second time, so it then runs once per
        /// add; FairyGUI removes a callback before adding it, so it runs once.
        /// </summary>
        public void Add(EventCallback0 callback)
        {
            _callbacks.Add(callback);
        }

        public void Add(EventCallback1 callback)
        {
            _callbacks.Add(callback);
        }

        public void Remove(EventCallback0 callback)
        {
            _callbacks.Remove(callback);
        }

        public void Remove(EventCallback1 callback)
        {
            _callbacks.Remove(callback);
        }

        public void Clear()
        {
            _callbacks.Clear();
        }

        public bool Call(object data = null)
        {
            return Call(new EventContext { sender = _owner, type = _type, data = data });
        }

        internal bool Call(EventContext context)
        {
            foreach (var callback in _callbacks.ToArray())
            {
                if (callback is EventCallback0 callback0)
                {
                    callback0();
                }
                else
                {
                    ((EventCallback1)callback)(context);
                }
            }
            return !context.stopped;
        }
    }

    public class Timers
    {
        class Entry
        {
            public float interval;
            public int repeat;
            public TimerCallback callback;
            public object param;
            public float next;
            public bool update;
        }

        static Timers _inst;
        readonly List<Entry> _entries = new List<Entry>();

        public static Timers inst
        {
            get
            {
                if (_inst == null)
                {
                    _inst = new Timers();
                    Player.OnFrame += _inst.Update;
                }
                return _inst;
            }
        }

        /// <summary>repeat 0 runs until removed.</summary>
        public void Add(float interval, int repeat, TimerCallback callback, object callbackParam = null)
        {
            Remove(callback);
            _entries.Add(new Entry { interval = interval, repeat = repeat, callback = callback, param = callbackParam, next = Time.time + interval });
        }

        public void AddUpdate(TimerCallback callback, object callbackParam = null)
        {
            Remove(callback);
            _entries.Add(new Entry { callback = callback, param = callbackParam, update = true });
        }

        public void CallLater(TimerCallback callback, object callbackParam = null)
        {
            Add(0.001f, 1, callback, callbackParam);
        }

        public void Remove(TimerCallback callback)
        {
            _entries.RemoveAll(e => e.callback.Equals(callback));
        }

        void Update()
        {
            foreach (var entry in _entries.ToArray())
            {
                if (!_entries.Contains(entry))
                {
                    continue;
                }
                if (entry.update)
                {
                    entry.callback(entry.param);
                    continue;
                }
                if (Time.time < entry.next)
                {
                    continue;
                }
                entry.next = Time.time + entry.interval;
                if (entry.repeat > 0 && --entry.repeat == 0)
                {
                    _entries.Remove(entry);
                }
                entry.callback(entry.param);
            }
        }
    }
}
