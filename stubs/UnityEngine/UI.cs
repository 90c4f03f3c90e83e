// Stand-in for the Unity engine's UI, event system and web request helpers.
using System.Net;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        // Null draws with the default material.
        public Material material;
    }

    public class Text : Graphic
    {
        public string text = "";
        public bool supportRichText = true;
    }

    public class Selectable : MonoBehaviour
    {
        public enum Transition
        {
            ColorTint,
            Animation
        }

        public bool interactable = true;
        public Transition transition = Transition.ColorTint;
    }

    public class Button : Selectable
    {
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }

        void OnEnable()
        {
            current = this;
        }
    }
}

namespace UnityEngine.Networking
{
    public static class UnityWebRequest
    {
        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }

        public static string UnEscapeURL(string s)
        {
            return WebUtility.UrlDecode(s);
        }
    }
}
