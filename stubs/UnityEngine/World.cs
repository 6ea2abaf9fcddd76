// Stand-in for the engine: the world that the host runs frame by frame. Messages (Awake, Start,
// FixedUpdate, Update, OnTriggerEnter) are found by name on the script's class, private ones too.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class World
    {
        internal const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        internal const double Epsilon = 1e-6;

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(Object obj, double at)> destroys = new List<(Object, double)>();
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static System.Random random = new System.Random(1);
        internal static string scene = "", sceneToLoad;
        internal static long frame;
        internal static double scaledTime, realTime;
        internal static bool quit;

        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        internal static void Send(Component c, string message, params object[] args)
        {
            Type type = c.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo m))
            {
                for (Type t = type; m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                    m = t.GetMethod(message, Fields);
                messages[(type, message)] = m;
            }
            try { m?.Invoke(c, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        internal static void Awake(Component c)
        {
            if (c.awoken || c.destroyed || !c.gameObject.activeInHierarchy) return;
            c.awoken = true;
            if (c is MonoBehaviour) Send(c, "Awake");
        }

        internal static void AwakeTree(GameObject g)
        {
            foreach (var c in g.components.ToArray()) Awake(c);
            foreach (Transform child in g.transform) AwakeTree(child.gameObject);
        }

        internal static void Kill(Object obj)
        {
            if (obj == null) return;
            if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            var g = (GameObject)obj;
            foreach (Transform child in g.transform) Kill(child.gameObject);
            g.transform.parentTransform?.children.Remove(g.transform);
            foreach (var part in g.components) part.destroyed = true;
            g.destroyed = true;
            objects.Remove(g);
        }

        static IEnumerable<MonoBehaviour> Scripts() =>
            objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();

        internal static void RunFrame(float seconds)
        {
            frame++;
            realTime += seconds;
            Time.deltaTime = seconds * Time.timeScale;
            scaledTime += Time.deltaTime;
            foreach (var s in Scripts())
                if (s.Live && !s.started) { s.started = true; Send(s, "Start"); }
            // FixedUpdate runs exactly once per frame while timeScale is above 0, unlike Unity,
            // which runs it on a fixed timestep and so zero, one or several times in a frame
            // depending on the frame's length.
            if (Time.timeScale > 0)
                foreach (var s in Scripts()) if (s.Live && s.started) Send(s, "FixedUpdate");
            foreach (var s in Scripts()) if (s.Live && s.started) Send(s, "Update");
            foreach (var s in Scripts()) s.RunRepeats();
            foreach (var s in Scripts()) s.RunRoutines();
            CheckTriggers();
            foreach (var d in destroys.ToArray())
                if (d.at <= scaledTime + Epsilon) { destroys.Remove(d); Kill(d.obj); }
            if (sceneToLoad != null)
            {
                foreach (var o in objects.ToArray())
                    if (o.transform.parent == null && !o.keepOnLoad) Kill(o);
                scene = sceneToLoad;
                sceneToLoad = null;
            }
            Input.down.Clear();
            Input.up.Clear();
            Input.inputString = "";
        }

        /// <summary>OnTriggerEnter goes to the scripts on both objects in the frame two enabled
        /// colliders begin to overlap.</summary>
        static void CheckTriggers()
        {
            var colliders = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Any two enabled colliders on different objects whose boxes overlap set off
                    // OnTriggerEnter here, unlike Unity, which also needs one of them to be a
                    // trigger and a Rigidbody on at least one side.
                    if (a.gameObject == b.gameObject || !a.bounds.Intersects(b.bounds)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)) || touching.Contains((b, a))) continue;
                    foreach (var s in a.gameObject.components.OfType<MonoBehaviour>().ToArray()) Send(s, "OnTriggerEnter", b);
                    foreach (var s in b.gameObject.components.OfType<MonoBehaviour>().ToArray()) Send(s, "OnTriggerEnter", a);
                }
            touching = now;
        }

        internal static void Reset(string sceneName)
        {
            foreach (var o in objects.ToArray()) Kill(o);
            destroys.Clear();
            touching.Clear();
            random = new System.Random(1);
            scene = sceneName;
            sceneToLoad = null;
            frame = 0;
            scaledTime = realTime = 0;
            quit = false;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.down.Clear();
            Input.up.Clear();
            Input.inputString = "";
            Input.mousePosition = new Vector2();
            Screen.width = 1920;
            Screen.height = 1080;
            Cursor.visible = true;
            PlayerPrefs.values.Clear();
        }
    }

    /// <summary>The host's entry: what the example and the tests use to do the engine's part.</summary>
    public static class EngineHost
    {
        /// <summary>Clears objects, time, keys and prefs, and makes the named scene the active one.</summary>
        public static void Reset(string sceneName) => World.Reset(sceneName);

        /// <summary>Runs one frame of the given length in seconds (scaled by Time.timeScale).</summary>
        public static void RunFrame(float seconds) => World.RunFrame(seconds);

        /// <summary>The key reads as down from now until the end of the next frame.</summary>
        public static void Press(KeyCode key) => Input.down.Add(key);

        /// <summary>The key reads as up from now until the end of the next frame.</summary>
        public static void Release(KeyCode key) => Input.up.Add(key);

        public static void SetMouse(float x, float y) => Input.mousePosition = new Vector2(x, y);

        /// <summary>The text typed in the next frame.</summary>
        public static void SetTypedText(string text) => Input.inputString = text;

        public static void SetScreenSize(int width, int height) { Screen.width = width; Screen.height = height; }

        /// <summary>Sets the size of a collider's or renderer's bounds, a box centred on its object.</summary>
        public static void SetSize(Component colliderOrRenderer, Vector3 size)
        {
            if (colliderOrRenderer is Collider c) c.size = size;
            else ((Renderer)colliderOrRenderer).size = size;
        }

        public static bool HasQuit => World.quit;
    }
}
