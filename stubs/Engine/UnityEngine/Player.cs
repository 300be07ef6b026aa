// Stand-in for the Unity player's loop: it keeps the live components, runs their Awake, Start and
// Update, the coroutines and the per-frame hooks of the UI and tween libraries, with simulated time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace UnityEngine
{
    public static class Player
    {
        public const float FrameTime = 1f / 60f;

        static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> _toStart = new List<MonoBehaviour>();
        static readonly List<CoroutineRunner> _coroutines = new List<CoroutineRunner>();

        /// <summary>Hooks run once a frame after the components (FairyGUI timers, tweens).</summary>
        public static event Action OnFrame;

        /// <summary>Work arriving from other threads (network), run on the next frame.</summary>
        static readonly Queue<Action> _mainThread = new Queue<Action>();

        public static long FrameCount { get; private set; }

        public static void Post(Action action)
        {
            lock (_mainThread)
            {
                _mainThread.Enqueue(action);
            }
        }

        internal static void Add(MonoBehaviour behaviour)
        {
            _behaviours.Add(behaviour);
            behaviour.InvokeMessage("Awake");
            _toStart.Add(behaviour);
        }

        internal static void Remove(MonoBehaviour behaviour)
        {
            _behaviours.Remove(behaviour);
            _toStart.Remove(behaviour);
            _coroutines.RemoveAll(c => c.Owner == behaviour);
            behaviour.InvokeMessage("OnDestroy");
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var runner = new CoroutineRunner(owner, routine);
            _coroutines.Add(runner);
            runner.Step();
            return runner.Handle;
        }

        /// <summary>Runs one frame of simulated time; sleeps a little so that network work can arrive.</summary>
        public static void Frame(float deltaTime = FrameTime, int sleepMilliseconds = 1)
        {
            if (sleepMilliseconds > 0)
            {
                Thread.Sleep(sleepMilliseconds);
            }
            FrameCount++;
            Time.Advance(deltaTime);
            while (true)
            {
                Action action;
                lock (_mainThread)
                {
                    if (_mainThread.Count == 0)
                    {
                        break;
                    }
                    action = _mainThread.Dequeue();
                }
                action();
            }
            foreach (var behaviour in _toStart.ToArray())
            {
                _toStart.Remove(behaviour);
                behaviour.InvokeMessage("Start");
            }
            foreach (var behaviour in _behaviours.ToArray())
            {
                if (behaviour.enabled)
                {
                    behaviour.InvokeMessage("Update");
                }
            }
            foreach (var runner in _coroutines.ToArray())
            {
                if (!runner.Done && runner.Waiting() == false)
                {
                    runner.Step();
                }
            }
            _coroutines.RemoveAll(c => c.Done);
            OnFrame?.Invoke();
        }

        /// <summary>Simulated seconds that pass in one real second while frames run.</summary>
        public static float Speed = 4f;

        /// <summary>Runs frames for the given simulated seconds, paced so that network work can keep up.</summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            var clock = System.Diagnostics.Stopwatch.StartNew();
            var next = TimeSpan.Zero;
            for (int i = 0; i < frames; i++)
            {
                Frame(FrameTime, 0);
                next += TimeSpan.FromSeconds(FrameTime / Speed);
                var due = next - clock.Elapsed;
                if (due > TimeSpan.Zero)
                {
                    Thread.Sleep(due);
                }
                else
                {
                    // After a stall the frames go on at their pace rather than racing to catch up,
                    // which would leave the server no time to answer.
                    next = clock.Elapsed;
                }
            }
        }

        /// <summary>Runs frames until the condition holds or the real time limit passes.</summary>
        public static bool RunUntil(Func<bool> condition, float realSeconds = 10f)
        {
            var end = DateTime.UtcNow.AddSeconds(realSeconds);
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                {
                    return false;
                }
                Frame();
            }
            return true;
        }

        public static void Quit()
        {
            Application.isQuitting = true;
            foreach (var behaviour in _behaviours.ToArray())
            {
                behaviour.InvokeMessage("OnApplicationQuit");
            }
        }

        /// <summary>Forgets every component and coroutine (a new start in the same process).</summary>
        public static void Reset()
        {
            _behaviours.Clear();
            _toStart.Clear();
            _coroutines.Clear();
            lock (_mainThread)
            {
                _mainThread.Clear();
            }
            Application.isQuitting = false;
        }

        class CoroutineRunner
        {
            public readonly MonoBehaviour Owner;
            public readonly Coroutine Handle = new Coroutine();
            readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
            object _current;

            public CoroutineRunner(MonoBehaviour owner, IEnumerator routine)
            {
                Owner = owner;
                _stack.Push(routine);
            }

            public bool Done
            {
                get { return Handle.isDone; }
            }

            public bool Waiting()
            {
                switch (_current)
                {
                    case Coroutine coroutine:
                        return !coroutine.isDone;
                    case CustomYieldInstruction custom:
                        return custom.keepWaiting;
                    default:
                        return false;
                }
            }

            public void Step()
            {
                _current = null;
                while (_stack.Count > 0)
                {
                    var top = _stack.Peek();
                    if (!top.MoveNext())
                    {
                        _stack.Pop();
                        continue;
                    }
                    var yielded = top.Current;
                    if (yielded is IEnumerator nested)
                    {
                        _stack.Push(nested);
                        continue;
                    }
                    _current = yielded;
                    return;
                }
                Handle.isDone = true;
            }
        }
    }
}
