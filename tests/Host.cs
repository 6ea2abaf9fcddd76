using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Does the engine's part around the scripts: places objects as a scene would and runs
/// frames on the stand-in.</summary>
static class Host
{
    public const float Frame = 1f / 60f;

    static readonly Type[] StaticHolders = { typeof(GameData), typeof(CameraMovement), typeof(PlayerNameGrabber), typeof(StateManager) };
    static readonly Dictionary<FieldInfo, object> initialStatics = StaticHolders
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));

    /// <summary>A new run in the given scene: an empty world and the game's statics as at launch.</summary>
    public static void NewRun(string scene)
    {
        EngineHost.Reset(scene);
        foreach (var f in initialStatics) f.Key.SetValue(null, f.Value);
    }

    /// <summary>An object built inactive, given its components, then activated, as a scene load would.</summary>
    public static GameObject Place(string name, Action<GameObject> build = null, Transform parent = null, string tag = null)
    {
        GameObject go = Prefab(name, build, parent, tag);
        go.SetActive(true);
        return go;
    }

    /// <summary>An object kept out of play (inactive); its copies come out active.</summary>
    public static GameObject Prefab(string name, Action<GameObject> build = null, Transform parent = null, string tag = null)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        if (parent != null) go.transform.parent = parent;
        if (tag != null) go.tag = tag;
        build?.Invoke(go);
        return go;
    }

    /// <summary>A new run from the first scene's object, StateManager with GameData, as the start places it.</summary>
    public static StateManager StartGame()
    {
        NewRun("SCN0_Start");
        GameObject start = Place("StateManager", go => { go.AddComponent<StateManager>(); go.AddComponent<GameData>(); });
        Run(0.1f);
        return start.GetComponent<StateManager>();
    }

    public static void Run(float seconds)
    {
        for (double t = 0; t < seconds - 1e-6; t += Frame) EngineHost.RunFrame(Frame);
    }

    /// <summary>Presses the key in one frame and releases it in the next.</summary>
    public static void Tap(KeyCode key)
    {
        EngineHost.Press(key);
        EngineHost.RunFrame(Frame);
        EngineHost.Release(key);
        EngineHost.RunFrame(Frame);
    }

    public static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    public static IEnumerable<GameObject> Children(this GameObject go) => go.transform.Cast<Transform>().Select(t => t.gameObject);
}
