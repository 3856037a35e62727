// Stand-in of the Unity engine (UnityEngine.UI): only what SteamDWDLL calls.
// Nothing is drawn: the UI components hold their state; events run their listeners.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public abstract class Graphic : Behaviour
    {
        Color graphicColor = Color.white;
        public Color color { get { return graphicColor; } set { graphicColor = value; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
        public void SetNativeSize()
        {
            if (sprite != null) rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
        }
    }

    public class RawImage : Graphic
    {
        public Texture texture;
        public void SetNativeSize()
        {
            if (texture != null) rectTransform.sizeDelta = new Vector2(texture.width, texture.height);
        }
    }

    public class Text : Graphic
    {
        string content = "";
        public string text { get { return content; } set { content = value ?? ""; } }
        public int fontSize = 14;
        public TextAnchor alignment;
    }

    public class Shadow : Behaviour
    {
        public Color effectColor = new Color(0f, 0f, 0f, 0.5f);
    }

    public class Outline : Shadow { }

    public class Selectable : Behaviour
    {
        // No event system here: selecting changes nothing.
        public void Select() { }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        ButtonClickedEvent clicked = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return clicked; } }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        float sliderValue;
        public SliderEvent onValueChanged = new SliderEvent();
        // A new value runs onValueChanged, as in Unity.
        public float value
        {
            get { return sliderValue; }
            set
            {
                // Unity clamps a new value to the slider's minValue and maxValue (0 to 1 by
                // default) before comparing, while this stub has no range, so any float is stored
                // and passed to onValueChanged as given.
                if (value == sliderValue) return;
                sliderValue = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        string content = "";
        public int characterLimit;
        public Graphic placeholder;
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        // As in Unity: a new text is cut to characterLimit and runs onValueChanged.
        public string text
        {
            get { return content; }
            set
            {
                string v = value ?? "";
                if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
                if (v == content) return;
                content = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class ScrollRect : Behaviour
    {
        public RectTransform content;
    }

    public class CanvasScaler : Behaviour
    {
        public Vector2 referenceResolution = new Vector2(800f, 600f);
        public float matchWidthOrHeight;
    }
}
