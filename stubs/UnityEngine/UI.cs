// Stand-in for the engine: the UI components that the game's scripts call. Nothing is drawn; the
// host clicks a button with button.onClick.Invoke().
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour { }

    public class InputField : Behaviour
    {
        public string text = "";

        /// <summary>The Image on the field's own object.</summary>
        public Image image => GetComponent<Image>();

        // Focus has no meaning without a screen.
        public void Select() { }
        public void ActivateInputField() { }
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();
            public void AddListener(Action call) => listeners.Add(call);
            public void Invoke() { foreach (var call in listeners.ToArray()) call(); }
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = World.scene };

        /// <summary>Takes effect at the end of the frame: every root object not kept on load is
        /// destroyed and the scene's name becomes the active one.</summary>
        public static void LoadScene(string sceneName) => World.sceneToLoad = sceneName;
    }
}
