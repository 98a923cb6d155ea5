// Stand-in for Unity's UI components (UnityEngine.UI): they hold what the scripts give them and
// draw nothing.
namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class RawImage : Behaviour
    {
        public Texture texture;
    }
}
