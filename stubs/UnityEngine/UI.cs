// Stand-in for UnityEngine.UI: the widgets keep their state (Text, Image, colours), a Button calls
// its onClick listeners when the Player clicks it, and a Slider keeps its value between minValue
// and maxValue, tells onValueChanged of each change, and follows a pointer dragged along it (its
// width from its RectTransform, or 200 pixels when none is set). Nothing is drawn.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Selectable : UIBehaviour
    {
        public Graphic targetGraphic;
        public bool interactable = true;
        public Image image
        {
            get { return targetGraphic as Image ?? GetComponent<Image>(); }
            set { targetGraphic = value; }
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }

        [NonSerialized] ButtonClickedEvent clicked = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return clicked; }
            set { clicked = value; }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled && interactable) clicked.Invoke();
        }
    }

    public partial class Slider : Selectable, IDragHandler
    {
        public class SliderEvent : UnityEvent<float> { }

        [NonSerialized] SliderEvent changed = new SliderEvent();
        [SerializeField] float m_Value;
        public float minValue;
        public float maxValue = 1f;
        public bool wholeNumbers;

        public SliderEvent onValueChanged
        {
            get { return changed; }
            set { changed = value; }
        }

        public float value
        {
            get { return m_Value; }
            set
            {
                float v = Mathf.Clamp(wholeNumbers ? Mathf.Round(value) : value, minValue, maxValue);
                if (v == m_Value) return;
                m_Value = v;
                changed.Invoke(v);
            }
        }
    }

    public partial class Slider
    {
        public void OnDrag(PointerEventData eventData)
        {
            float width = rectWidth > 0 ? rectWidth : 200f;
            float left = transform.position.x - width / 2;
            value = minValue + (maxValue - minValue) * Mathf.Clamp01((eventData.position.x - left) / width);
        }

        float rectWidth { get { return ((RectTransform)transform).sizeDelta.x; } }
    }

    public class GridLayoutGroup : UIBehaviour { }
}
