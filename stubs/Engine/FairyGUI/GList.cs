// Stand-in for FairyGUI's lists and scrolling: items come from the item URL (a pool is not kept;
// a removed item is disposed), laid out in a column or a row, and scrolled by the scroll pane.
using UnityEngine;

namespace FairyGUI
{
    public delegate void ListItemRenderer(int index, GObject item);

    public enum ListLayoutType
    {
        SingleColumn,
        SingleRow,
    }

    public class GList : GComponent
    {
        public GList()
        {
            onClickItem = new EventListener(this, "onClickItem");
            scrollPane = new ScrollPane(this);
        }

        public string defaultItem;
        public ListItemRenderer itemRenderer;
        public ListLayoutType layout;
        public int lineGap;
        public int columnGap;
        public int selectedIndex = -1;
        public EventListener onClickItem { get; private set; }

        public int numItems
        {
            get { return numChildren; }
            set
            {
                while (numChildren > value)
                {
                    RemoveChildToPoolAt(numChildren - 1);
                }
                while (numChildren < value)
                {
                    AddItemFromPool();
                }
                if (itemRenderer != null)
                {
                    for (int i = 0; i < numChildren; i++)
                    {
                        itemRenderer(i, GetChildAt(i));
                    }
                }
                ArrangeItems();
            }
        }

        public GObject GetFromPool(string url)
        {
            return UIPackage.CreateObjectFromURL(string.IsNullOrEmpty(url) ? defaultItem : url);
        }

        public GObject AddItemFromPool(string url = null)
        {
            var item = GetFromPool(url);
            item.onClick.Add(context => OnClickItem(item, context));
            AddChild(item);
            ArrangeItems();
            return item;
        }

        public void RemoveChildToPool(GObject child)
        {
            RemoveChild(child, true);
            ArrangeItems();
        }

        public void RemoveChildToPoolAt(int index)
        {
            RemoveChildToPool(GetChildAt(index));
        }

        public void RemoveChildrenToPool()
        {
            while (numChildren > 0)
            {
                RemoveChildToPoolAt(numChildren - 1);
            }
        }

        public void RefreshVirtualList()
        {
            numItems = numChildren;
        }

        public void ScrollToView(int index, bool ani = false, bool setFirst = false)
        {
            scrollPane.ScrollToView(GetChildAt(index), ani, setFirst);
        }

        void OnClickItem(GObject item, EventContext context)
        {
            selectedIndex = GetChildIndex(item);
            onClickItem.Call(new EventContext { sender = this, type = "onClickItem", data = item });
        }

        /// <summary>Places the items one after another.</summary>
        public void ArrangeItems()
        {
            float position = 0;
            for (int i = 0; i < numChildren; i++)
            {
                var item = GetChildAt(i);
                if (layout == ListLayoutType.SingleRow)
                {
                    item.SetXY(position, 0);
                    position += item.width + columnGap;
                }
                else
                {
                    item.SetXY(0, position);
                    position += item.height + lineGap;
                }
            }
        }

        internal override void Setup(Utils.XML xml)
        {
            base.Setup(xml);
            defaultItem = xml.GetAttribute("defaultItem", defaultItem);
            layout = xml.GetAttribute("layout", "column") == "row" ? ListLayoutType.SingleRow : ListLayoutType.SingleColumn;
        }
    }

    public class ScrollPane
    {
        readonly GComponent _owner;

        public ScrollPane(GComponent owner)
        {
            _owner = owner;
            onScroll = new EventListener(this, "onScroll");
            onScrollEnd = new EventListener(this, "onScrollEnd");
        }

        /// <summary>The pane a finger is dragging; commands never drag, so it stays null.</summary>
        public static ScrollPane draggingPane;
        public bool touchEffect = true;
        public bool bouncebackEffect = true;
        /// <summary>
        /// Writing posX directly is neither clamped nor announced here, unlike FairyGUI, where posX
        /// is a property that scrolls as SetPosX does.
        /// </summary>
        public float posX;
        float _posY;
        public float posY
        {
            get { return _posY; }
            set { SetPosY(value); }
        }
        public EventListener onScroll { get; private set; }
        public EventListener onScrollEnd { get; private set; }

        public float viewWidth
        {
            get { return _owner.width; }
        }

        public float viewHeight
        {
            get { return _owner.height; }
        }

        public float contentWidth
        {
            get { return Extent(true); }
        }

        public float contentHeight
        {
            get { return Extent(false); }
        }

        float Extent(bool horizontal)
        {
            float extent = 0;
            for (int i = 0; i < _owner.numChildren; i++)
            {
                var child = _owner.GetChildAt(i);
                extent = System.Math.Max(extent, horizontal ? child.x + child.width : child.y + child.height);
            }
            return extent;
        }

        /// <summary>
        /// ani is ignored here and in SetPosY: the position is set at once, whereas FairyGUI tweens
        /// to it when ani is true.
        /// </summary>
        public void SetPosX(float value, bool ani = false)
        {
            posX = Mathf.Clamp(value, 0, System.Math.Max(0, contentWidth - viewWidth));
            onScroll.Call();
            onScrollEnd.Call();
        }

        public void SetPosY(float value, bool ani = false)
        {
            _posY = Mathf.Clamp(value, 0, System.Math.Max(0, contentHeight - viewHeight));
            onScroll.Call();
            onScrollEnd.Call();
        }

        /// <summary>Ends a finger's drag; commands never drag, so there is none to end.</summary>
        public void CancelDragging()
        {
            if (draggingPane == this)
            {
                draggingPane = null;
            }
        }

        /// <summary>Scrolls so that the object is in view (at the start when setFirst).</summary>
        public void ScrollToView(GObject obj, bool ani = false, bool setFirst = false)
        {
            if (obj.y < posY || setFirst)
            {
                SetPosY(obj.y, ani);
            }
            else if (obj.y + obj.height > posY + viewHeight)
            {
                SetPosY(obj.y + obj.height - viewHeight, ani);
            }
            if (obj.x < posX || setFirst)
            {
                SetPosX(obj.x, ani);
            }
            else if (obj.x + obj.width > posX + viewWidth)
            {
                SetPosX(obj.x + obj.width - viewWidth, ani);
            }
        }
    }
}
