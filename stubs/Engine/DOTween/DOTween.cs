// Stand-in for the DOTween tween library: float tweens and sequences of waits and callbacks, run on
// the player stand-in's frames and simulated time (linear, no easing).
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);

    public enum UpdateType
    {
        Normal,
        Late,
        Fixed,
    }

    public abstract class Tween
    {
        internal TweenCallback onComplete;
        internal float elapsed;
        internal bool killed;

        /// <summary>Moves on by the frame's time; true once finished.</summary>
        internal abstract bool Advance(float delta);

        internal void Finish()
        {
            killed = true;
            if (onComplete != null)
            {
                onComplete();
            }
        }
    }

    public class Tweener : Tween
    {
        readonly DOGetter<float> _getter;
        readonly DOSetter<float> _setter;
        readonly float _endValue;
        readonly float _duration;
        float _startValue;
        bool _started;

        internal Tweener(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            _getter = getter;
            _setter = setter;
            _endValue = endValue;
            _duration = duration;
        }

        internal override bool Advance(float delta)
        {
            if (!_started)
            {
                _started = true;
                _startValue = _getter();
            }
            elapsed += delta;
            float t = _duration <= 0 ? 1 : Mathf.Clamp(elapsed / _duration, 0, 1);
            _setter(_startValue + (_endValue - _startValue) * t);
            return t >= 1;
        }
    }

    public class Sequence : Tween
    {
        readonly List<KeyValuePair<float, TweenCallback>> _items = new List<KeyValuePair<float, TweenCallback>>();
        float _length;

        public Sequence AppendInterval(float interval)
        {
            _length += interval;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            _items.Add(new KeyValuePair<float, TweenCallback>(_length, callback));
            return this;
        }

        internal override bool Advance(float delta)
        {
            elapsed += delta;
            while (_items.Count > 0 && _items[0].Key <= elapsed)
            {
                var callback = _items[0].Value;
                _items.RemoveAt(0);
                callback();
            }
            return elapsed >= _length;
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> _tweens = new List<Tween>();

        static DOTween()
        {
            Player.OnFrame += Update;
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Add(new Tweener(getter, setter, endValue, duration));
        }

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        static T Add<T>(T tween) where T : Tween
        {
            _tweens.Add(tween);
            return tween;
        }

        static void Update()
        {
            foreach (var tween in _tweens.ToArray())
            {
                if (!tween.killed && tween.Advance(Time.deltaTime))
                {
                    tween.Finish();
                }
            }
            _tweens.RemoveAll(t => t.killed);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetTarget<T>(this T tween, object target) where T : Tween
        {
            // Ignores the target, unlike DOTween, which stores it so that tweens can be found or
            // killed by that object.
            return tween;
        }

        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.onComplete = action;
            return tween;
        }

        public static T SetUpdate<T>(this T tween, UpdateType updateType, bool isIndependentUpdate = false) where T : Tween
        {
            // Ignores both arguments: every tween advances by Time.deltaTime on the player frame.
            // DOTween would use the chosen update loop, and for an independent update it would use
            // unscaled time.
            return tween;
        }
    }
}
