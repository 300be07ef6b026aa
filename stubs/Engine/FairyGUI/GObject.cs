// Stand-in for FairyGUI's display objects: a tree of named objects with position, size, visibility,
// text and click events, laid out from the package XML of src/Resources/UI.
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public class GObject
    {
        bool _visible = true;
        float _width;
        float _height;
        internal Controller gearController;
        internal string[] gearPages;
        internal string groupName;
        string _text = string.Empty;
        string _icon;

        public GObject()
        {
            onClick = new EventListener(this, "onClick");
            onTouchBegin = new EventListener(this, "onTouchBegin");
            onTouchEnd = new EventListener(this, "onTouchEnd");
            displayObject = new DisplayObject(this);
        }

        public string name = string.Empty;
        public object data;
        public PackageItem packageItem;
        public float x;
        public float y;
        public float scaleX = 1;
        public float scaleY = 1;
        public float pivotX;
        public float pivotY;
        public bool pivotAsAnchor;
        public bool grayed;
        public bool touchable = true;
        public GGroup group;

        public GComponent parent { get; internal set; }
        public DisplayObject displayObject { get; private set; }
        public bool isDisposed { get; private set; }
        public EventListener onClick { get; private set; }
        public EventListener onTouchBegin { get; private set; }
        public EventListener onTouchEnd { get; private set; }

        public bool visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        public float width
        {
            get { return _width; }
            set { SetSize(value, _height); }
        }

        public float height
        {
            get { return _height; }
            set { SetSize(_width, value); }
        }

        /// <summary>
        /// A negative scale gives a negative width here; FairyGUI uses the absolute value of the
        /// scale.
        /// </summary>
        public float actualWidth
        {
            get { return _width * scaleX; }
        }

        public float actualHeight
        {
            get { return _height * scaleY; }
        }

        public Vector2 position
        {
            get { return new Vector2(x, y); }
            set { SetXY(value.x, value.y); }
        }

        public Vector2 size
        {
            get { return new Vector2(_width, _height); }
            set { SetSize(value.x, value.y); }
        }

        public Vector2 xy
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        /// A plain GObject keeps its text here and turns null into an empty string; in FairyGUI the
        /// base text reads null and ignores what is set, and icon does the same.
        /// </summary>
        public virtual string text
        {
            get { return _text; }
            set { _text = value ?? string.Empty; }
        }

        public virtual string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        public GButton asButton
        {
            get { return this as GButton; }
        }

        public GList asList
        {
            get { return this as GList; }
        }

        public void SetXY(float xv, float yv)
        {
            x = xv;
            y = yv;
        }

        public virtual void SetSize(float wv, float hv)
        {
            _width = wv;
            _height = hv;
        }

        public void Center()
        {
            var container = parent != null ? (GObject)parent : GRoot.inst;
            SetXY((container.width - width) / 2, (container.height - height) / 2);
        }

        /// <summary>Visible in the tree as drawn: its own flag, its controller page and its group.</summary>
        public bool InternalVisible()
        {
            if (!_visible || isDisposed)
            {
                return false;
            }
            if (gearController != null && System.Array.IndexOf(gearPages, gearController.selectedPage) < 0)
            {
                return false;
            }
            return group == null || group.InternalVisible();
        }

        /// <summary>
        /// Scale is applied about each object's top-left corner and the pivot is left out, whereas
        /// in FairyGUI the pivot is the origin of the scale.
        /// </summary>
        public Vector2 LocalToGlobal(Vector2 point)
        {
            for (GObject obj = this; obj != null; obj = obj.parent)
            {
                point = new Vector2(obj.x + point.x * obj.scaleX, obj.y + point.y * obj.scaleY);
                if (obj.parent != null && obj.parent.scrollPane != null)
                {
                    point = new Vector2(point.x - obj.parent.scrollPane.posX, point.y - obj.parent.scrollPane.posY);
                }
            }
            return point;
        }

        public Vector2 GlobalToLocal(Vector2 point)
        {
            var origin = LocalToGlobal(Vector2.zero);
            return new Vector2(point.x - origin.x, point.y - origin.y);
        }

        public Rect LocalToGlobal(Rect rect)
        {
            var min = LocalToGlobal(rect.position);
            var max = LocalToGlobal(rect.position + rect.size);
            return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
        }

        /// <summary>Maps a rectangle of this object's space into targetSpace (null: the root).</summary>
        public Rect TransformRect(Rect rect, GObject targetSpace)
        {
            var global = LocalToGlobal(rect);
            if (targetSpace == null || targetSpace == GRoot.inst)
            {
                return global;
            }
            var min = targetSpace.GlobalToLocal(global.position);
            return new Rect(min.x, min.y, global.width, global.height);
        }

        public Rect GlobalRect
        {
            get { return LocalToGlobal(new Rect(0, 0, _width, _height)); }
        }

        public void RemoveFromParent()
        {
            if (parent != null)
            {
                parent.RemoveChild(this);
            }
        }

        public virtual void Dispose()
        {
            if (isDisposed)
            {
                return;
            }
            isDisposed = true;
            RemoveFromParent();
        }

        public virtual void ConstructFromResource()
        {
        }

        /// <summary>The topmost touchable object at a global point, or null.</summary>
        internal virtual GObject HitTest(Vector2 point)
        {
            if (!InternalVisible() || !touchable)
            {
                return null;
            }
            return GlobalRect.Contains(point) ? this : null;
        }

        /// <summary>Applies the attributes that the package XML gives a child.</summary>
        internal virtual void Setup(Utils.XML xml)
        {
            name = xml.GetAttribute("name", name);
            var xy = xml.GetAttributeArray("xy");
            if (xy != null)
            {
                SetXY(float.Parse(xy[0]), float.Parse(xy[1]));
            }
            var size = xml.GetAttributeArray("size");
            if (size != null)
            {
                SetSize(float.Parse(size[0]), float.Parse(size[1]));
            }
            visible = xml.GetAttribute("visible", "true") != "false";
            touchable = xml.GetAttribute("touchable", "true") != "false";
            var text = xml.GetAttribute("text", null);
            if (text != null)
            {
                this.text = text;
            }
            var icon = xml.GetAttribute("icon", null);
            if (icon != null)
            {
                this.icon = icon;
            }
            groupName = xml.GetAttribute("group", null);
        }

        /// <summary>What the player stand-in prints for this object.</summary>
        public virtual string Describe()
        {
            var result = GetType().Name + " " + name;
            if (!string.IsNullOrEmpty(text))
            {
                result += " \"" + text.Replace("\n", "\\n") + "\"";
            }
            if (grayed)
            {
                result += " (grayed)";
            }
            if (!touchable)
            {
                result += " (untouchable)";
            }
            return result;
        }
    }
}
