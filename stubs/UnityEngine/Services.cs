// Stand-in for the engine: time, input, saved prefs, log, cursor, screen and application, written
// from what the game's scripts call. Prefs are kept in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The frame's seconds times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    /// <summary>A coroutine wait on unscaled time, so it ends while timeScale is 0.</summary>
    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    public enum KeyCode { Space, Return, Escape, Tab, N, X, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static Vector2 mousePosition { get; internal set; }
        public static string inputString { get; internal set; } = "";
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1920;
        public static int height { get; internal set; } = 1080;
    }

    public static class Application
    {
        /// <summary>Marks the game as ended; the host loop stops.</summary>
        public static void Quit() => World.quit = true;
    }
}
