// Stand-in for the Unity engine's UI: graphics on a canvas renderer that keeps their alpha, texts,
// images, toggles, sliders, buttons and canvases. Fades end at once; nothing is drawn.
namespace UnityEngine
{
    public class CanvasRenderer : Component
    {
        float alpha = 1f;
        public void SetAlpha(float value) { alpha = value; }
        public float GetAlpha() { return alpha; }
    }

    public class Canvas : Behaviour { }

    namespace UI
    {
        [RequireComponent(typeof(CanvasRenderer))]
        public class Graphic : Behaviour
        {
            public Color color = Color.white;
            public Material material;
            public CanvasRenderer canvasRenderer { get { return GetComponent<CanvasRenderer>(); } }

            /// <summary>Sets the alpha at once: the fade's length is not waited for.</summary>
            public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { canvasRenderer.SetAlpha(alpha); }
        }

        public class Text : Graphic
        {
            public string text = "";
        }

        public class Image : Graphic { }

        public class Toggle : Behaviour
        {
            public bool isOn;
        }

        public class Slider : Behaviour
        {
            public float value;
        }

        public class Button : Behaviour
        {
            public bool interactable = true;
        }
    }
}
