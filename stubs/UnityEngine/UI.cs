// Stands in for the Unity engine's UnityEngine.UI: Text, Image and Toggle, a plain stand-in, not Unity itself. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }
}
