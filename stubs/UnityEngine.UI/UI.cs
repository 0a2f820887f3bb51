// Stand-in for Unity's UI components: Image, Text and Button, with only the members the game's
// scripts call. Nothing is drawn; the values are kept for the host to read.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite { get; set; }

        public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer();

        /// <summary>
        /// Sets the alpha at once; there is no renderer to fade.
        /// </summary>
        public void CrossFadeAlpha(float _alpha, float _duration, bool _ignoreTimeScale)
        {
            canvasRenderer.SetAlpha(_alpha);
        }

        public void SetNativeSize()
        {
        }
    }

    public class Text : Component
    {
        public string text { get; set; } = "";

        public Color color { get; set; }
    }

    public class Button : Component
    {
        public bool interactable { get; set; } = true;

        public UnityEvent onClick { get; } = new UnityEvent();
    }
}
