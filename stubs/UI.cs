// Stand-in for Unity's UI: the members that the project and its host use.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;

        public Color color = new Color(1, 1, 1, 1);

        /// <summary>
        /// Nothing is drawn here, so there is no size to take from the sprite.
        /// </summary>
        public void SetNativeSize()
        {
        }
    }

    public class Button : Component
    {
        public bool interactable = true;

        public Image image
        {
            get { return GetComponent<Image>(); }
        }
    }

    public class Text : Component
    {
        public string text;
    }
}

// The project names these namespaces but calls nothing in them.
namespace UnityEngine.Events
{
    public class UnityEvent
    {
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
    }
}
