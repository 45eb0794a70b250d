// Stands in for the Unity engine's UI: an image's fill and a text, which the host reads.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public float fillAmount;
    }

    public class Text : Component
    {
        public string text;
    }
}
