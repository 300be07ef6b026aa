// Stand-in for FairyGUI's packages: a package is src/Resources/UI/<name>.xml, plain XML holding each
// component with its controllers and its children in order (type, name, and for a custom item its
// "src" URL). Objects are built through the classes that UIObjectFactory registered.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;

namespace FairyGUI.Utils
{
    public class XML
    {
        readonly XElement _element;

        public XML(XElement element)
        {
            _element = element;
        }

        public string name
        {
            get { return _element.Name.LocalName; }
        }

        public string GetAttribute(string attrName, string defaultValue = null)
        {
            var attribute = _element.Attribute(attrName);
            return attribute == null ? defaultValue : attribute.Value;
        }

        public string[] GetAttributeArray(string attrName)
        {
            var value = GetAttribute(attrName);
            return value == null ? null : value.Split(',');
        }

        public IEnumerable<XML> Elements()
        {
            return _element.Elements().Select(e => new XML(e));
        }
    }
}

namespace FairyGUI
{
    using FairyGUI.Utils;

    public class PackageItem
    {
        public UIPackage owner;
        public string id;
        public string name;
        public string type;
        public XML componentData;
    }

    public static class UIObjectFactory
    {
        static readonly Dictionary<string, Type> _extensions = new Dictionary<string, Type>();

        public static void SetPackageItemExtension(string url, Type type)
        {
            _extensions[url] = type;
        }

        public static void Clear()
        {
            _extensions.Clear();
        }

        internal static GObject NewObject(PackageItem item)
        {
            Type type;
            if (_extensions.TryGetValue("ui://" + item.owner.id + item.id, out type))
            {
                return (GObject)Activator.CreateInstance(type);
            }
            switch (item.type)
            {
                case "image":
                    return new GImage();
                case "Button":
                    return new GButton();
                case "Label":
                    return new GLabel();
                case "ProgressBar":
                    return new GProgressBar();
                // Any other extends value, such as Slider or ComboBox, gives a plain GComponent in
                // this stub, while FairyGUI builds its own class for each of these types, such as
                // GSlider or GComboBox.
                default:
                    return new GComponent();
            }
        }
    }

    public class UIPackage
    {
        static readonly Dictionary<string, UIPackage> _packagesById = new Dictionary<string, UIPackage>();
        static readonly Dictionary<string, UIPackage> _packagesByName = new Dictionary<string, UIPackage>();
        readonly Dictionary<string, PackageItem> _itemsById = new Dictionary<string, PackageItem>();
        readonly Dictionary<string, PackageItem> _itemsByName = new Dictionary<string, PackageItem>();

        public string id { get; private set; }
        public string name { get; private set; }

        public static UIPackage AddPackage(string assetPath)
        {
            var packageName = System.IO.Path.GetFileName(assetPath);
            UIPackage package;
            if (_packagesByName.TryGetValue(packageName, out package))
            {
                return package;
            }
            var file = Resources.FindFile("UI/" + packageName);
            if (file == null)
            {
                throw new Exception("UI package not found: " + assetPath);
            }
            var root = XDocument.Load(file).Root;
            package = new UIPackage { id = (string)root.Attribute("id"), name = (string)root.Attribute("name") };
            foreach (var element in root.Elements())
            {
                var xml = new XML(element);
                var item = new PackageItem
                {
                    owner = package,
                    id = xml.GetAttribute("id"),
                    name = xml.GetAttribute("name"),
                    type = element.Name.LocalName == "image" ? "image" : xml.GetAttribute("extends", "Component"),
                    componentData = xml,
                };
                package._itemsById[item.id] = item;
                package._itemsByName[item.name] = item;
            }
            _packagesById[package.id] = package;
            _packagesByName[package.name] = package;
            return package;
        }

        public static UIPackage GetByName(string packageName)
        {
            UIPackage package;
            return _packagesByName.TryGetValue(packageName, out package) ? package : null;
        }

        /// <summary>Takes "ui://" with the package id and the item id, or "ui://Package/Item".</summary>
        public static PackageItem GetItemByURL(string url)
        {
            if (string.IsNullOrEmpty(url) || !url.StartsWith("ui://"))
            {
                return null;
            }
            var rest = url.Substring(5);
            PackageItem item;
            var slash = rest.IndexOf('/');
            if (slash > 0)
            {
                var byName = GetByName(rest.Substring(0, slash));
                return byName != null && byName._itemsByName.TryGetValue(rest.Substring(slash + 1), out item) ? item : null;
            }
            UIPackage package;
            if (rest.Length > 8 && _packagesById.TryGetValue(rest.Substring(0, 8), out package)
                && package._itemsById.TryGetValue(rest.Substring(8), out item))
            {
                return item;
            }
            return null;
        }

        public static GObject CreateObject(string packageName, string resName)
        {
            var package = GetByName(packageName);
            PackageItem item;
            if (package == null || !package._itemsByName.TryGetValue(resName, out item))
            {
                Debug.LogError("FairyGUI: resource not found " + packageName + "/" + resName);
                return null;
            }
            return CreateFromItem(item);
        }

        public static GObject CreateObjectFromURL(string url)
        {
            var item = GetItemByURL(url);
            return item == null ? null : CreateFromItem(item);
        }

        static GObject CreateFromItem(PackageItem item)
        {
            var obj = UIObjectFactory.NewObject(item);
            obj.packageItem = item;
            obj.name = item.name;
            obj.ConstructFromResource();
            return obj;
        }

        /// <summary>A child of a component: from its item when it names one, else of its type.</summary>
        internal static GObject CreateChild(XML node, UIPackage owner)
        {
            var src = node.GetAttribute("src", null);
            if (src != null)
            {
                PackageItem item = src.StartsWith("ui://") ? GetItemByURL(src) : null;
                if (item == null && !src.StartsWith("ui://"))
                {
                    owner._itemsByName.TryGetValue(src, out item);
                }
                if (item == null)
                {
                    throw new Exception("UI item not found: " + src);
                }
                return CreateFromItem(item);
            }
            var type = Type.GetType("FairyGUI." + node.name);
            if (type == null)
            {
                throw new Exception("Unknown UI type: " + node.name);
            }
            return (GObject)Activator.CreateInstance(type);
        }
    }
}
