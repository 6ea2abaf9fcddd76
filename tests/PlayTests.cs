/*
 * Checks the play scene: ship control, pod launches, scoring and lives, level clearing, pause and
 * game over, and what a new play resets. PlayScene builds the scene's objects and wires them into
 * the controllers, keeping the camera, player, lives holder, texts and pause object in static
 * fields for tests to read. Tests set GameData statics before running frames to choose the level,
 * pod count, speed or launch timer, then read GameData and the Text children for the outcome.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests
{
    /// <summary>
    /// Reassigned by each PlayScene call, so they point at the latest scene's objects.
    /// </summary>
    static Camera cam;
    static GameObject player, lives, info, label, paused;

    static void Box(GameObject g, float x, float y, float z) => EngineHost.SetSize(g.AddComponent<Collider>(), new Vector3(x, y, z));
    static GameObject Texts(string name, int n, System.Action<GameObject> build = null, string tag = null, bool prefab = false)
    {
        // Children text0 to text(n-1) each get a Text before build runs; prefab keeps the result
        // inactive so copies can be made of it.
        System.Action<GameObject> all = g => { for (int i = 0; i < n; i++) Host.Place("text" + i, t => t.AddComponent<Text>(), g.transform); build?.Invoke(g); };
        return prefab ? Host.Prefab(name, all, null, tag) : Host.Place(name, all, null, tag);
    }
    static Text T(GameObject g, int i) => g.transform.GetChild(i).GetComponent<Text>();
    /// <summary>
    /// The condition is checked before each frame, so no frame runs if it already holds and at most
    /// max run otherwise; 30 frames is half a second.
    /// </summary>
    static void Frames(System.Func<bool> until, int max) { for (int f = 0; f < max && !until(); f++) EngineHost.RunFrame(Host.Frame); }

    /// <summary>The play scene's objects, as jobs.md lists them.</summary>
    static void PlayScene()
    {
        cam = Host.Place("Main Camera", g => g.AddComponent<Camera>(), null, "MainCamera").GetComponent<Camera>();
        player = Host.Place("Player", g =>
        {
            // Child index matters: 1 is the grabber with a 4 by 4 by 2 collider, 2 to 4 are the
            // inactive expansionGrab1 to 3, 6 is handed to LevelManager and 7 is the part that
            // banks.
            for (int i = 0; i < 8; i++)
            {
                if (i >= 2 && i <= 4) Host.Prefab("expansionGrab" + (i - 1), null, g.transform);
                else Host.Place(i == 1 ? "grabber" : "part" + i, c => { if (i == 1) Box(c, 4, 4, 2); }, g.transform);
            }
            g.AddComponent<PlayerMovement>();
        }, null, "Player");
        GameObject boom = Host.Prefab("boom"), plane = Host.Prefab("SpawnPlane", g =>
        {
            Box(g, 2, 2, 0.1f);
            var s = g.AddComponent<VainaSpawner>();
            s.theVainaLaunchedIndicator = boom;
            // The fields are looked up by name, so VainaSpawner needs public instance fields
            // myPrefab0 to myPrefab5; each gets its own pod prefab, tagged malo00 to malo05.
            for (int i = 0; i < 6; i++)
                typeof(VainaSpawner).GetField("myPrefab" + i).SetValue(s, Host.Prefab("pod", p =>
                {
                    var v = p.AddComponent<VainaPaths>();
                    v.playerExploPrefab = v.explosionPref = boom;
                    Box(p, 1, 1, 1);
                    p.AddComponent<AudioSource>();
                }, null, "malo0" + i));
        }, null, "origen");
        // The end plane, tagged destino, sits 10 behind the origin on z.
        Host.Place("PlaneEnd", g => { Box(g, 2, 2, 0.1f); g.AddComponent<AudioSource>(); g.transform.position = new Vector3(0, 0, -10); }, null, "destino");
        lives = Host.Place("LivesLocation", g =>
        {
            // Life icons are expected 5 apart on x starting from this -20.
            g.transform.position = new Vector3(-20, 10, 30);
            g.AddComponent<AudioSource>();
            g.AddComponent<LiveManager>().livePrefab = Host.Prefab("life");
        });
        // Text 3 shows the level and text 4 the score.
        info = Texts("GameInfo", 5, null, "gameInfo");
        label = Texts("LevelLabel", 2, g => { g.AddComponent<Canvas>(); g.AddComponent<LevelIndicator>(); });
        Host.Place("GameController", g =>
        {
            var gc = g.AddComponent<GameController>();
            gc.thePlayer = player;
            gc.thePausedText = paused = Host.Place("PausedText");
        });
        Host.Place("LevelManager", g =>
        {
            var lm = g.AddComponent<LevelManager>();
            lm.myAudioSource = g.AddComponent<AudioSource>();
            lm.theSpawnPlane = plane;
            // An inactive banner prefab tagged LevelCountLabel; copies of it announce a cleared
            // level.
            lm.theLevelLabel = Texts("LevelCount", 1, l => { l.AddComponent<Canvas>(); l.AddComponent<LevelCountTimer>(); }, "LevelCountLabel", true);
            lm.thePlayer = player;
            lm.theCounter = player.transform.GetChild(6).gameObject;
        });
    }

    static void NewPlay() { Host.NewRun("SCN3_Play"); PlayScene(); }

    [Fact]
    public void ShipSitsUnderTheMouseInsideTheMarginAndBanksToItsSide()
    {
        NewPlay();
        Transform bank = player.transform.GetChild(7);
        // The mouse is far off screen; the ship stops 90 px inside each edge, 7 units from the
        // camera.
        EngineHost.SetMouse(0, 2000);
        Host.Run(1);
        Assert.Equal(cam.ScreenToWorldPoint(new Vector3(90, 990, 7)), player.transform.position);
        // Bank is 60 degrees times the offset from 960 over 960: x 90 is 870 left, giving 54.375,
        // and 1830 on the right gives 360 - 54.375.
        Assert.Equal(60f / 960 * 870, bank.eulerAngles.z, 0.01f);
        EngineHost.SetMouse(2000, -50);
        Host.Run(1);
        Assert.Equal(cam.ScreenToWorldPoint(new Vector3(1830, 90, 7)), player.transform.position);
        Assert.Equal(360 - 60f / 960 * 870, bank.eulerAngles.z, 0.01f);
    }

    [Fact]
    public void PodsOfTheLevelsKindComeOnTimeScoreWhenGrabbedAndTakeALifeWhenMissed()
    {
        NewPlay();
        // Level 7, two pods a level, one second between launches.
        GameData.playerLevel = 7;
        GameData.vainaLevelCount = 2;
        GameData.vainaActualTimer = 1;
        // An expansion shown with the grabber on, as when one extension ends while another runs.
        GameObject expansion = player.transform.GetChild(2).gameObject;
        // Sized like the grabber, so a pod meets both at the same moment.
        Box(expansion, 4, 4, 2);
        expansion.SetActive(true);
        EngineHost.SetMouse(960, 540);
        Host.Run(4.9f);
        Assert.Null(GameObject.Find("pod"));
        Host.Run(0.3f);
        // The first pod comes between 4.9 and 5.2 s, and at level 7 it is the malo01 kind.
        Assert.Equal("malo01", GameObject.Find("pod").tag);

        Host.Run(3.8f); // the first pod has met the grabber and the expansion at once, and counts once
        // One grab at level 7 is worth 20 + 2 × (7 − 5) = 24, counted once although two colliders
        // were hit, and the score text shows it.
        Assert.Equal(20 + 2 * (7 - 5), GameData.playerScore);
        Assert.Equal("24", T(info, 4).text);
        Assert.Equal(1, GameData.vainasLeftToDestroy);

        EngineHost.SetMouse(0, 0); // away from the second pod, launched 1 s after the first
        Host.Run(1.2f);
        Assert.Equal(6, GameData.playerLives);
        // The miss lands between 10.2 s and half a second later, and one life icon goes with it.
        Frames(() => GameData.playerLives < 6, 30); // within 0.5 s
        Assert.Equal(5, GameData.playerLives);
        Assert.Equal(5, lives.Children().Count());
        Assert.Equal(1, GameData.vainasMissed);
        Assert.Equal(new Vector3(0, 0, 0), player.transform.position);

        // Level cleared with a miss and 5 lives: level 8 with 8 * 50, no triple; and no third pod.
        Host.Run(2);
        // The level ends with one grab and one miss at 5 lives: 400 is added, 8 × 50, and lives
        // stay at 5.
        Assert.Equal(24 + 400, GameData.playerScore);
        Assert.Equal(5, GameData.playerLives);
    }

    [Fact]
    public void SixLifeIconsFiveApartAndNAddsOneUpToSix()
    {
        NewPlay();
        // Six icons 5 apart from -20; N at six lives adds nothing.
        var xs = new[] { -20.0, -15, -10, -5, 0, 5 };
        Host.Run(0.1f);
        Host.Tap(KeyCode.N);
        Assert.Equal(xs, lives.Children().Select(c => System.Math.Round(c.transform.position.x, 3)));

        EngineHost.SetMouse(0, 0);
        // With the ship in the corner the first pod is missed and one icon goes; N then restores
        // the sixth in the same place.
        Host.Run(9.5f); // the first pod is missed
        Assert.Equal(5, lives.Children().Count());
        Host.Tap(KeyCode.N);
        Assert.Equal(6, GameData.playerLives);
        Assert.Equal(xs, lives.Children().Select(c => System.Math.Round(c.transform.position.x, 3)));
    }

    [Fact]
    public void ClearingALevelRaisesItWithTheBonusHarderPodsANewPlaneAndTheBanners()
    {
        NewPlay();
        GameData.vainaLevelCount = 1;
        // One pod a level, speed 25, launches 0.35 s apart.
        GameData.vainaActualSpeed = 25;
        GameData.vainaActualTimer = 0.35f;
        EngineHost.SetMouse(960, 540);
        Host.Run(4.9f);
        GameObject plane = GameObject.FindGameObjectWithTag("origen");
        // The level label shows until about 5 s, then hides; the level text starts at 0.
        Assert.True(label.GetComponent<Canvas>().enabled);
        Assert.Equal("0", T(info, 3).text);
        Host.Run(0.2f);
        Assert.False(label.GetComponent<Canvas>().enabled);

        Frames(() => GameData.playerLevel > 0, 300); // the one pod is grabbed
        Assert.Equal("1", T(info, 3).text);
        // Clearing level 0 with no miss adds 10 for the pod plus 150 and 450, 610 in all.
        Assert.Equal(10 + 150 + 450, GameData.playerScore);
        Assert.Equal("610", T(info, 4).text);
        // The clear raises speed from 25 to 26.5, cuts the timer from 0.35 to 0.3 and sets six
        // pods for the next level.
        Assert.Equal(26.5f, GameData.vainaActualSpeed);
        Assert.Equal(0.3f, GameData.vainaActualTimer);
        Assert.Equal(6, GameData.vainaLevelCount);
        GameObject next = GameObject.FindGameObjectWithTag("origen");
        // The old plane is destroyed and a new one placed at z = 80.
        Assert.True(plane == null && next != null);
        Assert.Equal(new Vector3(0, 0, 80), next.transform.position);
        Assert.Equal("Level 1", T(GameObject.FindGameObjectWithTag("LevelCountLabel"), 0).text);
        Host.Run(2.9f);
        // The Level 1 banner lasts about 3 s: present at 2.9 s, gone at 3.1 s.
        Assert.NotNull(GameObject.FindGameObjectWithTag("LevelCountLabel"));
        Host.Run(0.2f);
        Assert.Null(GameObject.FindGameObjectWithTag("LevelCountLabel"));

        GameData.vainaActualSpeed = 55;
        Frames(() => GameData.playerLevel > 1, 600); // the next level's one pod is grabbed
        // Already at 55, a clear leaves the speed at 55.
        Assert.Equal(55f, GameData.vainaActualSpeed); // the cap
    }

    [Fact]
    public void EscapePausesAndResumesAndNoLivesEndTheGameWithTheHighScoreCheck()
    {
        NewPlay();
        Host.Tap(KeyCode.Escape);
        // Escape toggles pause: time scale 0, the pause text shown and the flag set, then all
        // undone.
        Assert.True(Time.timeScale == 0 && paused.activeSelf && GameData.isGamePaused);
        Host.Tap(KeyCode.Escape);
        Assert.True(Time.timeScale == 1 && !paused.activeSelf && !GameData.isGamePaused);
        Host.Tap(KeyCode.Escape);
        // Space while paused also resumes in this setup.
        Host.Tap(KeyCode.Space);
        Assert.True(Time.timeScale == 1 && !paused.activeSelf && !GameData.isGamePaused);

        GameData.playerLives = 1;
        EngineHost.SetMouse(960, 540);
        Host.Run(9); // the first pod is grabbed: 10 points
        EngineHost.SetMouse(0, 0);
        Host.Run(3); // the second is missed
        // With one life the grab gives 10 and the following miss ends the game, hiding the player
        // and showing Game Over on the level label.
        Assert.True(GameData.isGameOver && GameData.playerScore == 10);
        Assert.False(player.activeSelf);
        Assert.Equal("Game Over", T(label, 0).text);
        Assert.True(label.GetComponent<Canvas>().enabled);
        Assert.False(GameData.isNewHighScore); // 10 does not beat 100 while "name9" is unset
        for (int i = 0; i < 10; i++) { PlayerPrefs.SetString("name" + i, "A"); PlayerPrefs.SetInt("score" + i, 10 + i); }
        Host.Run(0.1f);
        // With every slot filled and 10 the lowest, an equal score does not count; the check is
        // repeated while the game is over, so it follows the prefs within 0.1 s.
        Assert.False(GameData.isNewHighScore); // a tie with the lowest does not beat it
        PlayerPrefs.SetInt("score0", 9);
        Host.Run(0.1f);
        // Lowering the lowest to 9 lets 10 beat it.
        Assert.True(GameData.isNewHighScore);
    }

    [Fact]
    public void ANewPlayClearsThePauseTheHighScoreAndTheMissesLeftByTheLastOne()
    {
        // The full flow: start, Space to the menu, Alpha1 to play; PlayScene then builds the
        // objects that scene would hold.
        Host.StartGame();
        GameData.isIntroOver = true;
        Host.Tap(KeyCode.Space);
        Host.Tap(KeyCode.Alpha1);
        PlayScene();
        Host.Tap(KeyCode.Escape);
        Host.Tap(KeyCode.Space); // from the pause screen to the menu
        Assert.Equal("SCN2_Menu", Host.Scene);
        GameData.isNewHighScore = true; // as a game over with a high score leaves it

        Host.Tap(KeyCode.Alpha1);
        PlayScene();
        // Return quits only from the pause, so the scene stays.
        Host.Tap(KeyCode.Return); // not paused: no quit
        Assert.Equal("SCN3_Play", Host.Scene);
        GameData.playerLives = 1;
        EngineHost.SetMouse(0, 0);
        // With one life and the ship in the corner, the first miss ends the game with 0 points;
        // Space then returns to the menu.
        Host.Run(10); // the first pod is missed: game over with 0 points
        Host.Tap(KeyCode.Space);
        Assert.Equal("SCN2_Menu", Host.Scene);

        Host.Tap(KeyCode.Alpha1); // a new play forgets the miss: its level of one pod, cleared, gets the no-miss bonus
        PlayScene();
        GameData.vainaLevelCount = 1;
        EngineHost.SetMouse(960, 540);
        Frames(() => GameData.playerLevel > 0, 900);
        // 610 again, the same no-miss total as in the level-clearing test, so the last play's miss
        // was cleared.
        Assert.Equal(10 + 150 + 450, GameData.playerScore);
    }
}
