// Stand-in for the engine's UI components: graphics that hold a colour, texts, images with a clamped fill,
// buttons with their click and the scroll rect with its content. There is no layout and nothing is drawn.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        private float fill = 1;

        public Sprite sprite;

        /// <summary>Clamped to 0..1, as the engine does.</summary>
        public float fillAmount
        {
            get { return fill; }
            set { fill = Mathf.Clamp01(value); }
        }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }

    public class ScrollRect : Behaviour
    {
        public bool inertia = true;
        public Vector2 velocity;
        public RectTransform content;
        public UnityEvent<Vector2> onValueChanged = new UnityEvent<Vector2>();
    }
}
