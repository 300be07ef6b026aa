// Stand-in for FairyGUI's typing effect: the text of a field appears one character a frame.
namespace FairyGUI
{
    public class TypingEffect
    {
        readonly GTextField _textField;
        string _text = string.Empty;
        int _printed;

        public TypingEffect(GTextField textField)
        {
            _textField = textField;
        }

        public void Start()
        {
            _text = _textField.text;
            _printed = 0;
            _textField.text = string.Empty;
        }

        /// <summary>Shows one more character; false once the whole text shows.</summary>
        public bool Print()
        {
            if (_printed >= _text.Length)
            {
                return false;
            }
            _printed++;
            _textField.text = _text.Substring(0, _printed);
            return true;
        }

        public void Cancel()
        {
            _printed = _text.Length;
            _textField.text = _text;
        }
    }

    /// <summary>Stand-in for the drawn object behind a GObject: it carries the sorting layer.</summary>
    public class DisplayObject
    {
        public DisplayObject(GObject owner)
        {
            gOwner = owner;
        }

        public GObject gOwner { get; private set; }
        public string sortingLayerName = NGraphics.sortingLayer;
        public NGraphics graphics = new NGraphics();
    }

    public class NGraphics
    {
        public static string sortingLayer = "Default";
        public UnityEngine.MeshRenderer meshRenderer = new UnityEngine.MeshRenderer();
    }
}
