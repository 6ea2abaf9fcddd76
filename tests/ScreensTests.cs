/*
 * Tests the game's screen flow by driving the Host and EngineHost helpers frame by frame and
 * asserting which scene is loaded. Screens change through key taps or through a state code written
 * to GameData.whatStateLevel. GameData flags and PlayerPrefs are static and shared, so each test
 * sets up the flags it needs first. ToMenu starts a game and skips the intro; Furnish places the
 * camera, GameController and key-sound objects that a screen needs. Later tests check menu scenery
 * motion, the credits ship loop, the thanks timer and name logging.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Code.States;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreensTests
{
    const string Menu = "SCN2_Menu", Play = "SCN3_Play", Settings = "SCN6_Settings", Scores = "SCN5_Scores", Credits = "SCN4_Credits", Thanks = "SCN9_Thanks";
    /// <summary>
    /// Furnish puts the camera here, and the button test compares one-shot audio positions against
    /// it.
    /// </summary>
    static readonly Vector3 Cam = new Vector3(0, 1, -10);

    /// <summary>To the menu, the intro skipped by the saved flag.</summary>
    static StateManager ToMenu()
    {
        StateManager m = Host.StartGame();
        // Set before the Space tap; without this flag or isIntroOver, Space leaves the scene on
        // the intro, as the first test shows.
        PlayerPrefs.SetInt("SkipIntro", 1);
        Host.Tap(KeyCode.Space);
        return m;
    }

    /// <summary>
    /// Wraps the tap in a delegate so it can sit in step tables and run later.
    /// </summary>
    static Action Key(KeyCode k) => () => Host.Tap(k);
    /// <summary>
    /// The code lasts one frame and is then reset to 0, so the next frame does not switch screens
    /// again.
    /// </summary>
    static Action Code(int c) => () => { GameData.whatStateLevel = c; Host.Run(Host.Frame); GameData.whatStateLevel = 0; };

    /// <summary>Each screen's camera, GameController and MenuKeyPressSound (its source returned).</summary>
    static AudioSource Furnish()
    {
        // Tagged MainCamera so the game can find it through the tag.
        Host.Place("Camera", g => g.AddComponent<Camera>(), tag: "MainCamera").transform.position = Cam;
        Host.Place("Game", g => g.AddComponent<GameController>().thePausedText = Host.Place("Paused"));
        // The returned source lets a test check whether a key press played its sound.
        return Host.Place("Keys", g => { g.AddComponent<AudioSource>(); g.AddComponent<MenuKeyPressSound>(); }).GetComponent<AudioSource>();
    }

    /// <summary>
    /// Unlike Host.Tap, a key can stay held across frames: pressed in one call and released in a
    /// later one.
    /// </summary>
    static void Frame(KeyCode? down = null, KeyCode? up = null)
    {
        if (down is KeyCode d) EngineHost.Press(d);
        if (up is KeyCode u) EngineHost.Release(u);
        EngineHost.RunFrame(Host.Frame);
    }

    [Fact]
    public void StartGoesToTheIntroAndSpaceWaitsForItsEnd()
    {
        Host.StartGame();
        Assert.Equal("SCN1_Intro", Host.Scene);

        // isIntroOver is still false, so Space is ignored.
        Host.Tap(KeyCode.Space);
        Assert.Equal("SCN1_Intro", Host.Scene);

        GameData.isIntroOver = true;
        Host.Tap(KeyCode.Space);
        Assert.Equal("SCN2_Menu", Host.Scene);
    }

    [Fact]
    public void MenuKeysAndCodesReachEachScreenAndSpaceComesBack()
    {
        StateManager m = ToMenu();
        Action space = Key(KeyCode.Space), one = Key(KeyCode.Alpha1);
        // Steps run in order, each starting from the previous step's scene. For example, Alpha2
        // and code 9 both reach Settings. In Play, Space leads to the menu when paused, lost or
        // game over, and to the save-player screen on a new high score; Space from there reaches
        // Scores.
        var walk = new (Action act, string scene)[] {
            (Key(KeyCode.Alpha2), Settings), (space, Menu), (Code(9), Settings), (space, Menu),
            (Key(KeyCode.Alpha3), Scores), (space, Menu), (Code(8), Scores), (space, Menu),
            (Key(KeyCode.Alpha4), Credits), (space, Menu), (Code(7), Credits), (space, Menu),
            (one, Play), (() => { GameData.isGamePaused = true; space(); GameData.isGamePaused = false; }, Menu),
            (Code(4), Play), (() => { m.SwitchState(new State5Lost(m)); space(); }, Menu),
            (one, Play), (() => { GameData.isGameOver = true; space(); }, Menu),
            (one, Play), (() => { GameData.isNewHighScore = true; space(); }, "SCN7_SavePlayer"),
            (space, Scores) };
        foreach (var (act, scene) in walk)
        {
            act();
            Assert.Equal(scene, Host.Scene);
        }
    }

    [Fact]
    public void KeyFiveCodeSixAndReturnInPauseGoToThanksToQuit()
    {
        // Three routes: key 5, code 6, and Return while paused in Play; each starts again from a
        // fresh menu.
        foreach (Action way in new[] { Key(KeyCode.Alpha5), Code(6),
            () => { Host.Tap(KeyCode.Alpha1); GameData.isGamePaused = true; Host.Tap(KeyCode.Return); } })
        {
            ToMenu();
            way();
            Assert.Equal(Thanks, Host.Scene);
            Assert.True(GameData.isQuit);
        }
    }

    [Fact]
    public void MenuButtonsClickToTheirScreensWithKeySoundsAndCursor()
    {
        ToMenu();
        GameData.isGameOver = GameData.isNewHighScore = true; // play -> save player -> scores -> menu
        // Index i links button b[i], key Alpha1+i, codes[i] and to[i]. For example, i=1 is
        // howToBut, code 9, Settings.
        int[] codes = { 4, 9, 8, 7, 6 };
        string[] to = { Play, Settings, Scores, Credits, Thanks };
        for (int i = 0; i < 5; i++)
        {
            var b = new Button[5];
            GameObject menu = Host.Place("Menu", g =>
            {
                g.AddComponent<AudioSource>();
                for (int j = 0; j < 5; j++) b[j] = g.AddComponent<Button>();
                var mm = g.AddComponent<MenuMouses>();
                (mm.playBut, mm.howToBut, mm.scoresBut, mm.creditsBut, mm.quitBut) = (b[0], b[1], b[2], b[3], b[4]);
            });
            AudioSource keys = Furnish();
            // A fresh menu and furnishing are placed on every pass, because earlier passes leave
            // the menu scene.
            Frame(down: KeyCode.Alpha1 + i);
            Assert.Equal(Menu, Host.Scene); // the last code was reset: no bounce
            Assert.True(keys.isPlaying && Cursor.visible);

            // The click only sets the code and flags; the Frame call below applies the switch.
            b[i].onClick.Invoke();
            Assert.Equal(codes[i], GameData.whatStateLevel);
            Assert.Equal(i == 4, GameData.isQuit);
            Assert.True(menu.GetComponent<AudioSource>().isPlaying);
            Frame();
            Assert.Equal(to[i], Host.Scene);

            // Space is pressed in the body and released in the step, so each pass is one key
            // press. The loop ends at the menu, or at Thanks for the quit button.
            for (string s; (s = Host.Scene) != Menu && s != Thanks; Frame(up: KeyCode.Space))
            {
                keys = Furnish();
                Frame(down: KeyCode.Space);
                Assert.False(Cursor.visible);
                Assert.Equal(s == Credits || s == Settings, keys.isPlaying);
                // With no "One shot audio" object the null check yields false. Scores and
                // save-player must play a one-shot clip at the camera instead of the key sound.
                Assert.Equal(s == Scores || s == "SCN7_SavePlayer", GameObject.Find("One shot audio")?.transform.position == Cam);
            }
        }
    }

    class Pod : MonoBehaviour
    {
        /// <summary>
        /// Static and kept across frames, cleared at the test start. Entries for destroyed pods
        /// remain and compare equal to null.
        /// </summary>
        public static List<Transform> All = new List<Transform>();
        void Awake() => All.Add(transform);
    }

    [Fact]
    public void MenuSceneryMovesAndPodsFlyToTheShipsEnd()
    {
        Host.NewRun(Menu);
        Pod.All.Clear();
        Host.Place("ShipTravelStart").transform.position = new Vector3(-20, 0, 0);
        Host.Place("ShipTravelEnd");
        Transform ship = Host.Place("Ship", g => g.AddComponent<ShipMovementMenu>()).transform;
        Transform back = Host.Place("Back", g => g.AddComponent<MenuBackgroundMovement>()).transform;
        back.position = new Vector3(0, 1, 15);
        GameObject pod = Host.Prefab("Vaina", g => { g.AddComponent<MaloMenuMovement>(); g.AddComponent<Pod>(); });
        Host.Place("Body", null, pod.transform);
        Host.Place("Soul", null, pod.transform);
        // One spawner is close to the ship's path and one is far away, giving two arrival times.
        foreach (int z in new[] { 21, 140 }) // pods arrive in 3 s, or would in 20 s
        {
            GameObject spawner = Host.Place("Spawner", g => { g.AddComponent<Renderer>(); g.AddComponent<MaloMenuSpawn>().vainaProto = pod; });
            spawner.transform.position = new Vector3(0, 0, z);
            EngineHost.SetSize(spawner.GetComponent<Renderer>(), new Vector3(1, 1, 1));
        }

        Host.Run(2);
        // Each spawner has made exactly one pod by 2 s; they are told apart by depth.
        Transform near = Pod.All.Single(p => p.position.z < 50), far = Pod.All.Single(p => p != near);
        Assert.Equal(14f, near.position.z, 0.15f);
        Assert.All(near.gameObject.Children(), c => Assert.Equal(new Vector3(.5f, .5f, .5f), c.transform.localScale));
        Host.Run(2.5f);
        // Run time is cumulative: 4.5 s here. The far pod survives until between 15.9 s and 16.1
        // s.
        Assert.True(near == null && far != null);
        Host.Run(11.4f);
        Assert.True(far != null);
        Host.Run(0.2f);
        Assert.True(far == null);
        Assert.Equal(16, Pod.All.Count);
        Host.Run(8.9f);
        Assert.Equal(-15f, ship.position.x, 0.05f);
        // At 25 s the background sits at x -1 and stays there at 35 s, so it stops moving.
        Assert.Equal(-1f, back.position.x, 0.05f);
        Host.Run(10);
        Assert.Equal(-1f, back.position.x, 0.05f);
        Host.Run(10);
        Assert.Equal(30, Pod.All.Count);
        Assert.All(Pod.All, p => Assert.True(p == null));
    }

    [Fact]
    public void HonourShipLoopsThanksQuitsAfterFourRealSecondsNameIsLogged()
    {
        Host.NewRun(Credits);
        Host.Place("HSstartPoint");
        Host.Place("HSendPoint").transform.position = new Vector3(30, 0, 0);
        Transform ship = Host.Place("Honour", g => g.AddComponent<HonorShipMovement>()).transform;
        Host.Run(5);
        // The same x at 5 s and 15 s shows the ship restarting its run from the start point.
        Assert.Equal(15f, ship.position.x, 0.05f);
        Host.Run(10);
        Assert.Equal(15f, ship.position.x, 0.05f);

        Host.NewRun(Thanks);
        // With time scale 0, the timer must count real time: no quit at 3.9 s, quit by 4.1 s.
        Time.timeScale = 0;
        Host.Place("Timer", g => g.AddComponent<ThanksTimer>());
        Host.Run(3.9f);
        Assert.False(EngineHost.HasQuit || GameData.isThanksOver);
        Host.Run(0.2f);
        Assert.True(EngineHost.HasQuit && GameData.isThanksOver);

        var log = new StringWriter();
        TextWriter was = Console.Out;
        Console.SetOut(log);
        // Console output is captured and then restored in finally, so a throw cannot leave it
        // redirected.
        try { Host.Place("Input", g => g.AddComponent<InputTest>()).GetComponent<InputTest>().GetName("ADA"); }
        finally { Console.SetOut(was); }
        Assert.Contains("ADA", log.ToString());
    }
}
