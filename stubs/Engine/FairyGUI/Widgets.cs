// Stand-in for FairyGUI's widgets: buttons, labels, text, inputs, loaders, bars, groups, graphs,
// images and lists.
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public enum ButtonMode
    {
        Common,
        Check,
        Radio,
    }

    /// <summary>A label that can be tapped: its title as a label's, with a mode and a related controller.</summary>
    public class GButton : GLabel
    {
        bool _selected;

        public GButton()
        {
            opaque = true;
            onChanged = new EventListener(this, "onChanged");
            onClick.Add(OnClickSelf);
        }

        public ButtonMode mode;
        public Controller relatedController;
        public string relatedPage;
        public bool changeStateOnClick = true;
        public EventListener onChanged { get; private set; }

        /// <summary>
        /// Setting selected here only stores the flag, while FairyGUI's GButton also switches the
        /// page of its button controller when the selection changes.
        /// </summary>
        public bool selected
        {
            get { return _selected; }
            set { _selected = value; }
        }

        /// <summary>Clicks the button from code, as a tap on it would; the down effect is not drawn.</summary>
        public void FireClick(bool downEffect)
        {
            onClick.Call();
        }

        void OnClickSelf()
        {
            if (changeStateOnClick && mode == ButtonMode.Check)
            {
                selected = !selected;
                onChanged.Call();
            }
            else if (changeStateOnClick && mode == ButtonMode.Radio && !selected)
            {
                selected = true;
                onChanged.Call();
            }
            if (relatedController != null)
            {
                relatedController.selectedPage = relatedPage;
            }
        }

        internal override void Setup(Utils.XML xml)
        {
            base.Setup(xml);
            var buttonMode = xml.GetAttribute("mode", null);
            if (buttonMode != null)
            {
                mode = (ButtonMode)System.Enum.Parse(typeof(ButtonMode), buttonMode);
            }
        }

        public override string Describe()
        {
            return base.Describe() + (mode != ButtonMode.Common && selected ? " (selected)" : "");
        }
    }

    public class GLabel : GComponent
    {
        string _title = string.Empty;

        public string title
        {
            get { return _title; }
            set
            {
                _title = value ?? string.Empty;
                var child = GetChild("title");
                if (child != null)
                {
                    child.text = _title;
                }
            }
        }

        public override string text
        {
            get { return title; }
            set { title = value; }
        }

        internal override void Setup(Utils.XML xml)
        {
            base.Setup(xml);
            var titleText = xml.GetAttribute("title", null);
            if (titleText != null)
            {
                title = titleText;
            }
        }
    }

    public class GTextField : GObject
    {
        public TextFormat textFormat = new TextFormat();
        bool _autoSizeHeight;

        /// <summary>With auto-size "height" in its layout, the height follows the text: the font size for each line.</summary>
        public override string text
        {
            get { return base.text; }
            set
            {
                base.text = value;
                if (_autoSizeHeight)
                {
                    // The height is the line count times the font size, so two lines at size 12
                    // give 24, while FairyGUI measures the laid-out text, with its line spacing
                    // and wrapping.
                    height = text.Split('\n').Length * textFormat.size;
                }
            }
        }

        internal override void Setup(Utils.XML xml)
        {
            _autoSizeHeight = xml.GetAttribute("autoSize", null) == "height";
            textFormat.size = int.Parse(xml.GetAttribute("fontSize", "12"));
            base.Setup(xml);
        }
    }

    public class GRichTextField : GTextField
    {
    }

    public class GTextInput : GTextField
    {
        public GTextInput()
        {
            onChanged = new EventListener(this, "onChanged");
            onFocusOut = new EventListener(this, "onFocusOut");
            inputTextField = new InputTextField(this);
        }

        public InputTextField inputTextField { get; private set; }

        public string promptText;
        public int maxLength;
        public EventListener onChanged { get; private set; }
        public EventListener onFocusOut { get; private set; }

        /// <summary>What typing does: the text changes, then the input loses focus.</summary>
        public void Type(string value)
        {
            text = maxLength > 0 && value.Length > maxLength ? value.Substring(0, maxLength) : value;
            onChanged.Call();
            onFocusOut.Call();
        }

        public override string Describe()
        {
            return base.Describe() + (string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(promptText) ? " (prompt \"" + promptText + "\")" : "");
        }
    }

    public class TextFormat
    {
        public int size;
    }

    /// <summary>The display object of an input: its text is the input's.</summary>
    public class InputTextField
    {
        readonly GTextInput _owner;

        public InputTextField(GTextInput owner)
        {
            _owner = owner;
        }

        public string text
        {
            get { return _owner.text; }
            set { _owner.text = value; }
        }
    }

    public class GLoader : GObject
    {
        public string url
        {
            get { return icon; }
            set { icon = value; }
        }

        public override string Describe()
        {
            return base.Describe() + (string.IsNullOrEmpty(url) ? "" : " <" + url + ">");
        }
    }

    public class GProgressBar : GComponent
    {
        public double max = 100;
        public double value;

        /// <summary>
        /// Here value and max are plain fields, so setting them moves no bar, while FairyGUI's
        /// GProgressBar updates its bar and title when value changes.
        /// </summary>
        public override string Describe()
        {
            return base.Describe() + string.Format(" {0:0}/{1:0}", value, max);
        }
    }

    public class GGroup : GObject
    {
    }

    public class GGraph : GObject
    {
    }

    public class GImage : GObject
    {
    }
}
