// Stand-in for the engine's UI parts (UnityEngine.UI): plain components with the members the scripts use.
namespace UnityEngine.UI
{
    public class Image : Behaviour { }

    public class Button : Behaviour
    {
        public Image image;
    }

    public class Text : Component
    {
        public string text;
    }
}
