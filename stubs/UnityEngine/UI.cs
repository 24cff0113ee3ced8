// Stand-in for the game engine's UI, events and scene loading (the engine is not rebuilt):
// UnityEngine.UI Image, Text and Button; UnityEngine.Events UnityEvent; the UnityEngine.EventSystems
// namespace; UnityEngine.SceneManagement SceneManager.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        public Sprite sprite;

        /// <summary>Clamped to 0..1, so a bar that drains settles at exactly 0.</summary>
        public float fillAmount
        {
            get => fill;
            set => fill = value < 0 ? 0 : value > 1 ? 1 : value;
        }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction listener in listeners.ToArray()) listener();
        }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Present so that the namespace exists; the host turns clicks into calls itself.</summary>
    public class EventSystem : MonoBehaviour
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame: every root object not kept goes, the scene is built.</summary>
        public static void LoadScene(string sceneName) => World.Load(sceneName);
    }
}
