// Stand-in for FairyGUI's components: children and controllers built from the package XML.
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public class GComponent : GObject
    {
        readonly List<GObject> _children = new List<GObject>();
        readonly List<Controller> _controllers = new List<Controller>();

        public bool opaque;
        public ScrollPane scrollPane;

        /// <summary>With reversedMask, the mask object's area is a hole: touches there pass through.</summary>
        public DisplayObject mask;
        public bool reversedMask;

        public GObject[] GetChildren()
        {
            return _children.ToArray();
        }

        public int numChildren
        {
            get { return _children.Count; }
        }

        public GObject AddChild(GObject child)
        {
            return AddChildAt(child, _children.Count);
        }

        public GObject AddChildAt(GObject child, int index)
        {
            if (child.parent == this)
            {
                _children.Remove(child);
                index = System.Math.Min(index, _children.Count);
            }
            else
            {
                child.RemoveFromParent();
                child.parent = this;
            }
            _children.Insert(index, child);
            return child;
        }

        public GObject RemoveChild(GObject child, bool dispose = false)
        {
            if (_children.Remove(child))
            {
                child.parent = null;
                if (dispose)
                {
                    child.Dispose();
                }
            }
            return child;
        }

        public GObject GetChildAt(int index)
        {
            return _children[index];
        }

        public GObject GetChild(string childName)
        {
            return _children.Find(c => c.name == childName);
        }

        public int GetChildIndex(GObject child)
        {
            return _children.IndexOf(child);
        }

        public Controller GetControllerAt(int index)
        {
            return _controllers[index];
        }

        public Controller GetController(string controllerName)
        {
            return _controllers.Find(c => c.name == controllerName);
        }

        public void AddController(Controller controller)
        {
            controller.parent = this;
            _controllers.Add(controller);
        }

        public virtual void ConstructFromXML(Utils.XML xml)
        {
        }

        protected virtual void OnUpdate()
        {
        }

        /// <summary>Builds the controllers and children of its package item, then calls ConstructFromXML.</summary>
        public override void ConstructFromResource()
        {
            var xml = packageItem.componentData;
            var size = xml.GetAttributeArray("size");
            if (size != null)
            {
                SetSize(float.Parse(size[0]), float.Parse(size[1]));
            }
            opaque = xml.GetAttribute("opaque", opaque ? "true" : "false") == "true";
            if (xml.GetAttribute("overflow", null) == "scroll" && scrollPane == null)
            {
                scrollPane = new ScrollPane(this);
            }
            var pending = new List<KeyValuePair<GObject, Utils.XML>>();
            foreach (var node in xml.Elements())
            {
                if (node.name == "controller")
                {
                    var controller = new Controller();
                    controller.Setup(node);
                    AddController(controller);
                    continue;
                }
                var child = UIPackage.CreateChild(node, packageItem.owner);
                child.Setup(node);
                AddChild(child);
                pending.Add(new KeyValuePair<GObject, Utils.XML>(child, node));
            }
            foreach (var pair in pending)
            {
                var child = pair.Key;
                if (child.groupName != null)
                {
                    child.group = GetChild(child.groupName) as GGroup;
                }
                var gear = pair.Value.GetAttribute("controller", null);
                if (gear != null && pair.Value.GetAttribute("pages", null) != null)
                {
                    child.gearController = GetController(gear);
                    child.gearPages = pair.Value.GetAttribute("pages", "").Split(',');
                }
                if (child is GButton button && gear != null && pair.Value.GetAttribute("page", null) != null)
                {
                    button.relatedController = GetController(gear);
                    button.relatedPage = pair.Value.GetAttribute("page", null);
                }
            }
            ConstructFromXML(xml);
        }

        internal override GObject HitTest(Vector2 point)
        {
            if (!InternalVisible() || !touchable)
            {
                return null;
            }
            if (scrollPane != null && !GlobalRect.Contains(point))
            {
                return null;
            }
            if (reversedMask && mask != null && mask.gOwner.GlobalRect.Contains(point))
            {
                return null;
            }
            for (int i = _children.Count - 1; i >= 0; i--)
            {
                var hit = _children[i].HitTest(point);
                if (hit != null)
                {
                    return hit;
                }
            }
            return opaque && GlobalRect.Contains(point) ? this : null;
        }

        public override void Dispose()
        {
            foreach (var child in _children.ToArray())
            {
                child.Dispose();
            }
            base.Dispose();
        }

        public override string Describe()
        {
            var result = base.Describe();
            foreach (var controller in _controllers)
            {
                result += " [" + controller.name + "=" + controller.selectedPage + "]";
            }
            return result;
        }
    }

    public class Controller
    {
        readonly List<string> _pages = new List<string>();
        int _selectedIndex = -1;

        public Controller()
        {
            onChanged = new EventListener(this, "onChanged");
        }

        public string name;
        public GComponent parent;
        public EventListener onChanged { get; private set; }

        public int selectedIndex
        {
            get { return _selectedIndex; }
            // No range check here: any index is stored and announced, and selectedPage then reads
            // null when the index is past the pages, whereas FairyGUI throws for an index past the
            // last page.
            set
            {
                if (_selectedIndex == value)
                {
                    return;
                }
                _selectedIndex = value;
                onChanged.Call();
            }
        }

        public string selectedPage
        {
            get { return _selectedIndex >= 0 && _selectedIndex < _pages.Count ? _pages[_selectedIndex] : null; }
            // A name that is not a page is ignored here and the selection stays as it was, whereas
            // FairyGUI selects the first page in that case.
            set
            {
                var index = _pages.IndexOf(value);
                if (index >= 0)
                {
                    selectedIndex = index;
                }
            }
        }

        public void SetSelectedPage(string value)
        {
            selectedPage = value;
        }

        public bool HasPage(string pageName)
        {
            return _pages.Contains(pageName);
        }

        internal void Setup(Utils.XML xml)
        {
            name = xml.GetAttribute("name", "");
            _pages.AddRange(xml.GetAttribute("pages", "").Split(','));
            _selectedIndex = int.Parse(xml.GetAttribute("selected", "0"));
        }
    }
}
