// The start: places the first scene's object (StateManager and GameData) on the engine stand-in and
// runs frames of 1/60 s. Each input line is a key name (pressed in one frame, released in the next)
// or "wait SECONDS". It prints the log and "scene: NAME" whenever the active scene changes.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    const float Frame = 1f / 60f;
    static string shownScene = "";

    static void Main()
    {
        EngineHost.Reset("SCN0_Start");
        var start = new GameObject("StateManager");
        start.SetActive(false);
        start.AddComponent<StateManager>();
        start.AddComponent<GameData>();
        start.SetActive(true);
        ShowScene();

        string line;
        while (!EngineHost.HasQuit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            if (words[0] == "wait" && words.Length == 2)
            {
                double seconds = double.Parse(words[1], CultureInfo.InvariantCulture);
                for (double t = 0; t < seconds - 1e-9 && !EngineHost.HasQuit; t += Frame) Run();
            }
            else if (Enum.TryParse(words[0], out KeyCode key))
            {
                EngineHost.Press(key);
                Run();
                EngineHost.Release(key);
                Run();
            }
            else
            {
                Console.WriteLine("unknown command: " + line);
            }
        }
    }

    static void Run()
    {
        EngineHost.RunFrame(Frame);
        ShowScene();
    }

    static void ShowScene()
    {
        string scene = SceneManager.GetActiveScene().name;
        if (scene != shownScene) Console.WriteLine("scene: " + scene);
        shownScene = scene;
    }
}
