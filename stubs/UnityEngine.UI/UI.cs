// Stand-in for Unity UI (uGUI, UnityEngine.UI): graphics, selectables, buttons and sliders.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        private Material _material;

        public Color color { get; set; } = Color.white;
        public RectTransform rectTransform => (RectTransform)transform;
        /// <summary>
        /// Each Graphic gets its own new Material here, while uGUI returns the shared default
        /// material when none is set.
        /// </summary>
        public Material material => _material ??= new Material();
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    /// <summary>Nothing is drawn: the texture is not kept.</summary>
    public class RawImage : Graphic
    {
        public Texture texture { set { } }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Mask : Behaviour { }

    public class GraphicRaycaster : Behaviour { }

    public struct Navigation
    {
        public enum Mode { Explicit = 4 }

        public Mode mode { get; set; }
        public Selectable selectOnUp { get; set; }
        public Selectable selectOnDown { get; set; }
        public Selectable selectOnLeft { get; set; }
        public Selectable selectOnRight { get; set; }
    }

    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
        public Image image { get; set; }
        public Navigation navigation { get; set; }

        public void Select()
        {
            if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject);
        }

        protected bool IsActiveAndInteractable() => isActiveAndEnabled && interactable;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            // A click of any mouse button counts here, while uGUI's Button ignores all but the
            // left one.
            if (IsActiveAndInteractable()) onClick.Invoke();
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }

        private float _value;

        public float maxValue { get; set; } = 1;
        public bool wholeNumbers { get; set; }
        public SliderEvent onValueChanged { get; } = new SliderEvent();

        /// <summary>Kept within 0 and maxValue (and whole when wholeNumbers); listeners hear only a change.</summary>
        public float value
        {
            get => _value;
            set
            {
                // The floor is fixed at 0 here, while uGUI clamps to minValue.
                float v = Math.Clamp(value, 0, maxValue);
                if (wholeNumbers) v = (float)Math.Round(v);
                if (v == _value) return;
                _value = v;
                onValueChanged.Invoke(v);
            }
        }
    }
}
