// Stand-in for Unity, not Unity itself: the UI components that src/ reads and sets; no UI events.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        string textField = "";
        public string text { get => textField; set => textField = value ?? ""; }
        public Font font;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        public Image image => GetComponent<Image>();
    }

    public class Button : Selectable { }

    public class Toggle : Selectable
    {
        public bool isOn;
    }

    public class Slider : Selectable
    {
        public float value;
    }

    public class InputField : Selectable
    {
        public string text = "";
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text;
        }

        public List<OptionData> options = new List<OptionData>();
        int valueField;

        /// <summary>Clamped to the options, as Unity's is.</summary>
        public int value
        {
            get => valueField;
            set => valueField = Math.Max(0, Math.Min(value, options.Count - 1));
        }

        public void ClearOptions() => options.Clear();
        public void AddOptions(List<string> texts) => options.AddRange(texts.Select(t => new OptionData { text = t }));
        /// <summary>
        /// Empty here, so the caption never follows the value; Unity's RefreshShownValue redraws
        /// the caption text and image from the selected option.
        /// </summary>
        public void RefreshShownValue() { }
    }
}
