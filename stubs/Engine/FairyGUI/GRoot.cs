// Stand-in for FairyGUI's root and windows; also what the player stand-in uses in place of a screen
// and a finger: printing the visible tree, tapping an object by its name path, typing into an input.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace FairyGUI
{
    public class GRoot : GComponent
    {
        static GRoot _inst;
        readonly GGraph _modalLayer = new GGraph { name = "modalLayer" };

        public static GRoot inst
        {
            get
            {
                if (_inst == null)
                {
                    _inst = new GRoot { name = "GRoot" };
                    // The root's size is fixed here, whereas FairyGUI's root takes its size from
                    // the screen.
                    _inst.SetSize(750, 1334);
                }
                return _inst;
            }
        }

        /// <summary>A new, empty root (a new start in the same process).</summary>
        public static void Reset()
        {
            _inst = null;
        }

        public void ShowWindow(Window window)
        {
            if (string.IsNullOrEmpty(window.name))
            {
                window.name = window.GetType().Name;
            }
            AddChild(window);
        }

        public void HideWindowImmediately(Window window)
        {
            if (window.parent == this)
            {
                RemoveChild(window);
            }
        }

        public Window GetTopWindow()
        {
            for (int i = numChildren - 1; i >= 0; i--)
            {
                if (GetChildAt(i) is Window window && window.InternalVisible())
                {
                    return window;
                }
            }
            return null;
        }

        /// <summary>A modal window blocks every touch outside it.</summary>
        internal override GObject HitTest(Vector2 point)
        {
            var raised = HitTestRaised(this, point);
            if (raised != null)
            {
                return raised;
            }
            for (int i = numChildren - 1; i >= 0; i--)
            {
                var child = GetChildAt(i);
                var hit = child.HitTest(point);
                if (hit != null)
                {
                    return hit;
                }
                if (child is Window window && window.modal && window.InternalVisible())
                {
                    return _modalLayer;
                }
            }
            return null;
        }

        /// <summary>Objects moved to another sorting layer are drawn, and touched, over all the rest.</summary>
        static GObject HitTestRaised(GComponent component, Vector2 point)
        {
            for (int i = component.numChildren - 1; i >= 0; i--)
            {
                var child = component.GetChildAt(i);
                if (!child.InternalVisible() || !child.touchable)
                {
                    continue;
                }
                if (child.displayObject.sortingLayerName != NGraphics.sortingLayer)
                {
                    var hit = child.HitTest(point);
                    if (hit != null)
                    {
                        return hit;
                    }
                }
                else if (child is GComponent childComponent)
                {
                    var hit = HitTestRaised(childComponent, point);
                    if (hit != null)
                    {
                        return hit;
                    }
                }
            }
            return null;
        }

        /// <summary>The first visible object at the end of the name path, each name searched below the last.</summary>
        public GObject Find(string path)
        {
            GObject current = this;
            foreach (var part in path.Split('/'))
            {
                current = FindBelow(current as GComponent, part);
                if (current == null)
                {
                    return null;
                }
            }
            return current;
        }

        static GObject FindBelow(GComponent component, string childName)
        {
            if (component == null)
            {
                return null;
            }
            var queue = new Queue<GComponent>();
            queue.Enqueue(component);
            while (queue.Count > 0)
            {
                var current = queue.Dequeue();
                for (int i = 0; i < current.numChildren; i++)
                {
                    var child = current.GetChildAt(i);
                    if (!child.InternalVisible())
                    {
                        continue;
                    }
                    if (child.name == childName)
                    {
                        return child;
                    }
                    if (child is GComponent childComponent)
                    {
                        queue.Enqueue(childComponent);
                    }
                }
            }
            return null;
        }

        public static string PathOf(GObject obj)
        {
            var parts = new List<string>();
            for (; obj != null && obj != _inst; obj = obj.parent)
            {
                parts.Insert(0, obj.name);
            }
            return string.Join("/", parts);
        }

        /// <summary>Whether a tap at the middle of the object at the path reaches it (nothing on top), or it is shown but takes no touch.</summary>
        public bool CanTap(string path)
        {
            var target = Find(path);
            if (target != null && !target.touchable)
            {
                return true;
            }
            for (var hit = target == null ? null : HitTest(target.GlobalRect.center); hit != null; hit = hit.parent)
            {
                if (hit == target)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>A finger's tap at the middle of the object: what is on top there gets the touch and the click, which bubble up.</summary>
        public string Tap(string path)
        {
            var target = Find(path);
            if (target == null)
            {
                return "not found: " + path;
            }
            var hit = HitTest(target.GlobalRect.center);
            if (hit == null)
            {
                return "nothing to touch at " + path;
            }
            foreach (var listener in new[] { "onTouchBegin", "onTouchEnd", "onClick" })
            {
                var context = new EventContext { type = listener, data = hit };
                for (GObject obj = hit; obj != null; obj = obj.parent)
                {
                    context.sender = obj;
                    var eventListener = listener == "onClick" ? obj.onClick : listener == "onTouchBegin" ? obj.onTouchBegin : obj.onTouchEnd;
                    if (!eventListener.Call(context))
                    {
                        break;
                    }
                }
            }
            return "tapped " + (hit == _modalLayer ? "modalLayer" : PathOf(hit));
        }

        public string Type(string path, string value)
        {
            var input = Find(path) as GTextInput;
            if (input == null)
            {
                return "no input at " + path;
            }
            input.Type(value);
            return "typed into " + PathOf(input);
        }

        public string Print()
        {
            var builder = new StringBuilder();
            Print(this, 0, builder);
            return builder.ToString();
        }

        static void Print(GObject obj, int depth, StringBuilder builder)
        {
            builder.Append(' ', depth * 2).Append(obj.Describe());
            if (obj.name == "gesture" && obj.parent != null)
            {
                var hit = inst.HitTestBelow(obj);
                builder.Append(" -> points at " + (hit == null ? "nothing" : PathOf(hit)));
            }
            builder.Append('\n');
            if (obj is GComponent component)
            {
                for (int i = 0; i < component.numChildren; i++)
                {
                    var child = component.GetChildAt(i);
                    if (child.InternalVisible() && !(child is GGroup) && InView(component, child))
                    {
                        Print(child, depth + 1, builder);
                    }
                }
            }
        }

        /// <summary>In a scrolled container only the children within its area are seen.</summary>
        static bool InView(GComponent container, GObject child)
        {
            if (container.scrollPane == null)
            {
                return true;
            }
            var area = container.GlobalRect;
            var rect = child.GlobalRect;
            return rect.x < area.x + area.width && rect.x + rect.width > area.x && rect.y < area.y + area.height && rect.y + rect.height > area.y;
        }

        /// <summary>What the gesture's tip lies over, the gesture's own layer left out.</summary>
        GObject HitTestBelow(GObject gesture)
        {
            var layer = gesture;
            while (layer.parent != null && layer.parent != this)
            {
                layer = layer.parent;
            }
            var point = gesture.LocalToGlobal(Vector2.zero);
            bool touchable = layer.touchable;
            layer.touchable = false;
            var hit = HitTest(point);
            layer.touchable = touchable;
            return hit;
        }
    }

    public class Window : GComponent
    {
        GComponent _contentPane;
        bool _inited;

        public bool modal;

        public GComponent contentPane
        {
            get { return _contentPane; }
            set
            {
                if (_contentPane != null)
                {
                    RemoveChild(_contentPane);
                }
                _contentPane = value;
                if (value != null)
                {
                    AddChild(value);
                    SetSize(value.width, value.height);
                }
            }
        }

        public bool isShowing
        {
            get { return parent != null; }
        }

        public void Show()
        {
            GRoot.inst.ShowWindow(this);
            if (!_inited)
            {
                _inited = true;
                OnInit();
            }
            DoShowAnimation();
        }

        public void Hide()
        {
            if (isShowing)
            {
                DoHideAnimation();
            }
        }

        public void HideImmediately()
        {
            if (isShowing)
            {
                GRoot.inst.HideWindowImmediately(this);
                OnHide();
            }
        }

        protected virtual void OnInit()
        {
        }

        protected virtual void OnShown()
        {
        }

        protected virtual void OnHide()
        {
        }

        protected virtual void DoShowAnimation()
        {
            OnShown();
        }

        protected virtual void DoHideAnimation()
        {
            HideImmediately();
        }
    }
}
