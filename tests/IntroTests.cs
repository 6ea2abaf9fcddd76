/*
 * Checks the intro's scripts by building its objects with Host and stepping frames: the camera
 * tour, the ships and pods it sets going, and the scenery, rating image, soundtrack and pause key.
 * Each test begins with Host.NewRun or Host.StartGame so the world and statics are fresh, then
 * builds the shared layout from Scene. Time.timeScale is set to 0 in places to show that a script
 * still advancing counts unscaled time, and set to 1 where movement should follow scaled time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class IntroTests
{
    /// <summary>
    /// Earth's centre is 150 out on z, so with a depth of 2 its collider's near face is at z = 149;
    /// ships and pods are checked to face CoreAt, and Half is the scale expected on pod children.
    /// </summary>
    static readonly Vector3 EarthAt = new Vector3(0, 0, 150), CoreAt = new Vector3(0, 100, 10000), Half = new Vector3(0.5f, 0.5f, 0.5f);

    static Transform Put(string name, Vector3 at, Action<GameObject> build = null, Transform parent = null) =>
        Host.Place(name, go => { go.transform.position = at; build?.Invoke(go); }, parent).transform;

    /// <summary>The intro's "earth" (collider, 2 children), "CameraPositions" and MainCamera.</summary>
    static Transform Scene(Action<GameObject> camera)
    {
        Transform earth = Put("earth", EarthAt, go => EngineHost.SetSize(go.AddComponent<Collider>(), new Vector3(40, 40, 2)));
        // Child order is read later: child 0, the atmosphere, has its own rotation checked in the
        // scenery test.
        Put("atmosphere", EarthAt, null, earth);
        Put("core", CoreAt, null, earth);
        Transform spots = Host.Place("CameraPositions").transform;
        // Each spot is 5 further on x, 1 higher and turned 15 degrees more than the last, so
        // checking position and forward tells every spot apart.
        for (int i = 0; i < 5; i++)
            Put("spot", new Vector3(i * 5, i, -20), go => go.transform.rotation = Quaternion.Euler(0, i * 15, 0), spots);
        Host.Place("Main Camera", go => { go.AddComponent<Camera>(); camera?.Invoke(go); }, null, "MainCamera");
        return spots;
    }

    static List<GameObject> All(string name)
    {
        var found = new List<GameObject>();
        // GameObject.Find returns one active match, so each hit is renamed out of the search until
        // none is left, then the names are restored; inactive prefabs with the same name are never
        // counted.
        for (GameObject g; (g = GameObject.Find(name)) != null; g.name = "#") found.Add(g);
        found.ForEach(g => g.name = name);
        return found;
    }

    static void Near(Vector3 a, Vector3 b, float tol = 1e-3f) =>
        Assert.True(Math.Abs(a.x - b.x) < tol && Math.Abs(a.y - b.y) < tol && Math.Abs(a.z - b.z) < tol, $"{a} != {b}");

    static Vector3 Dir(Vector3 v) => v * (1f / (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z));

    static AudioSource Src(Component c) => c.GetComponent<AudioSource>();

    [Fact]
    public void CameraTourEndsIntroInRealTimeThenSpaceClicksToMenu()
    {
        Host.StartGame();
        Transform spots = Scene(go => go.AddComponent<AudioSource>());
        var cam = Camera.main.gameObject.AddComponent<CameraMovement>();
        cam.myGameLogo = Host.Prefab("logo");
        cam.mySpaceKeySign = Host.Prefab("sign");
        AudioClip click = cam.pressSpacebar = new AudioClip();
        Transform t = cam.transform;
        void At(int i) { Near(t.position, spots.GetChild(i).position); Near(t.forward, spots.GetChild(i).forward); }

        // With time frozen the tour still moves, reaching spots 1 to 4 at 5, 15, 25 and 40 s: each
        // pair of runs checks just before and just after one of those moments.
        Time.timeScale = 0;
        Host.Run(4.9f); At(0);
        Host.Run(0.2f); At(1);
        // Before spot 2 the camera's audio is off and pods may not launch; reaching spot 2 turns
        // both on.
        Assert.False(Src(cam).enabled || CameraMovement.canLaunchVainas);
        Host.Run(9.8f); At(1);
        Host.Run(0.2f); At(2);
        Assert.True(Src(cam).enabled && CameraMovement.canLaunchVainas);
        Host.Tap(KeyCode.Space);
        // Space during the tour must not play the click, so no one-shot audio object exists yet.
        Assert.Null(GameObject.Find("One shot audio"));
        Host.Run(9.8f); At(2);
        Host.Run(0.2f);
        Vector3 p3 = spots.GetChild(3).position;
        Near(t.position, p3);
        // Spot 3 is the one stop where the camera looks at the earth rather than along the spot's
        // forward.
        Near(t.forward, Dir(EarthAt - p3));
        Time.timeScale = 1; // glides toward the earth
        Host.Run(5);
        // Spot 3 is at z = -20, a z gap of 170 to the earth; after 5 s of scaled time between 119
        // and 136 of it must remain.
        Assert.InRange((EarthAt - t.position).z / (EarthAt - p3).z, 0.7f, 0.8f);

        Time.timeScale = 0;
        Host.Run(9.8f);
        // At about 39.9 s the intro is still running and no active object is named logo, the
        // prefab itself being inactive.
        Assert.False(GameData.isIntroOver || GameObject.Find("logo") != null);
        Host.Run(0.2f); At(4);
        Near(GameObject.Find("logo").transform.position, new Vector3(33.5f, -6, 10));
        Near(GameObject.Find("sign").transform.position, t.position);
        Assert.True(PlayerPrefs.GetInt("SkipIntro") == 1 && GameData.isIntroOver);

        // Press and release are split over two frames: the click plays on the press frame and the
        // menu scene loads on the release frame.
        EngineHost.Press(KeyCode.Space);
        EngineHost.RunFrame(Host.Frame);
        AudioSource shot = Src(GameObject.Find("One shot audio").transform);
        Assert.True(shot.isPlaying && shot.clip == click);
        EngineHost.Release(KeyCode.Space);
        EngineHost.RunFrame(Host.Frame);
        Assert.Equal("SCN2_Menu", Host.Scene);
    }

    [Fact]
    public void FiveShipsAtPosition2FaceCoreHeardAt1And2()
    {
        Host.NewRun("SCN1_Intro");
        Transform spots = Scene(null), cam = Camera.main.transform;
        GameObject proto = Host.Prefab("ship", go => { go.AddComponent<AudioSource>(); go.AddComponent<ShipMovement>(); });
        Put("spawner", new Vector3(0, 0, 20), go => go.AddComponent<IntroShipSpawner>().shipProto = proto);
        // Moves the camera straight to spot i and lets 0.1 s pass so the scripts react.
        void CamAt(int i) { cam.position = spots.GetChild(i).position; Host.Run(0.1f); }

        CamAt(1);
        Assert.Empty(All("ship"));
        cam.position = spots.GetChild(2).position;
        EngineHost.RunFrame(Host.Frame);
        // Nothing spawns at spot 1; arriving at spot 2 spawns all five within one frame.
        Assert.Equal(5, All("ship").Count); // all in the first frame there
        CamAt(2);
        List<GameObject> ships = All("ship");
        Assert.Equal(new[] { 1f / 200, 1f / 100, 1f / 75, 1f / 50, 1f }, ships.Select(s => Src(s.transform).volume).OrderBy(v => v));
        Vector3[] was = ships.Select(s => s.transform.position).ToArray();
        // Ten seconds move each ship one unit in a straight line toward the core, 0.1 units per
        // second.
        Host.Run(10); // 1 unit toward the core
        for (int i = 0; i < 5; i++) Near(ships[i].transform.position, was[i] + Dir(CoreAt - was[i]));

        // Visiting 2, 3, 1, 0 checks the ships' audio in both directions: enabled at spots 1 and 2
        // only.
        foreach (int i in new[] { 2, 3, 1, 0 })
        {
            CamAt(i);
            Assert.All(ships, s => Assert.Equal(i == 1 || i == 2, Src(s.transform).enabled));
        }
    }

    /// <summary>
    /// Shared by the two pod tests: an inactive pod prefab with a 1-unit collider, an explosion
    /// prefab and two children, plus a spawner whose renderer is 10 wide on x.
    /// </summary>
    static void PodSpawner()
    {
        Scene(null);
        GameObject boom = Host.Prefab("boom"), pod = Host.Prefab("pod", go =>
        { EngineHost.SetSize(go.AddComponent<Collider>(), Half * 2); go.AddComponent<MaloIntroMovement>().explosionGO = boom; });
        // body and soul are active children of the inactive pod, so they come out with each copy,
        // where both are expected at half scale.
        Host.Place("body", null, pod.transform);
        Host.Place("soul", null, pod.transform);
        Host.Place("spawner", go =>
        { EngineHost.SetSize(go.AddComponent<Renderer>(), new Vector3(10, 1, 1)); go.AddComponent<MaloIntroSpawn>().vainaProto = pod; });
    }

    [Fact]
    public void TenHalfScalePodsHitEarthAndExplode()
    {
        Host.NewRun("SCN1_Intro");
        CameraMovement.canLaunchVainas = true;
        PodSpawner();
        // The counts match one launch at 1 s and one every 2 s after: none at 0.9 s, one at 1.1 s,
        // two at 3.1 s and all ten by 20.5 s.
        foreach (var (s, n) in new[] { (0.9f, 0), (0.2f, 1), (2f, 2) }) { Host.Run(s); Assert.Equal(n, All("pod").Count); }
        Host.Run(17.4f);
        List<GameObject> pods = All("pod");
        Assert.Equal(10, pods.Count);
        var xs = pods.Select(p => p.transform.position.x); // both sides, within 0.7 of 10
        // Positions must spread to both sides of the spawner yet stay within 7 of its centre, 0.7
        // of its width.
        Assert.True(xs.Min() < -3.5f && xs.Max() > 3.5f && xs.All(x => Math.Abs(x) <= 7));
        Assert.All(pods, p => Near(p.transform.forward, Dir(CoreAt - p.transform.position)));
        Assert.All(pods, p => Assert.All(p.Children(), c => Near(c.transform.localScale, Half)));
        Host.Run(2);
        Assert.Equal(10, All("pod").Count);

        // 148.5 units in 24.75 s is 6 units per second; pod 0 is still whole at 25.6 s and gone by
        // 25.9 s.
        Host.Run(3.1f); // the first pod, made at 1 s, meets the earth 148.5 units on at 25.75 s
        Assert.Null(GameObject.Find("boom"));
        Host.Run(0.3f);
        GameObject boom = GameObject.Find("boom");
        // A destroyed object compares equal to null through Unity's == overload, so pods[0] ==
        // null shows the hit removed it and left one boom.
        Assert.True(pods[0] == null && boom != null && All("pod").Count == 9);
        Host.Run(4.7f);
        Assert.False(boom == null);
        // The boom lasts about 5 s: present at 30.6 s, gone at 30.9 s.
        Host.Run(0.3f);
        Assert.True(boom == null);
    }

    [Fact]
    public void NoPodsWithoutFlagAtStart()
    {
        Host.NewRun("SCN1_Intro");
        PodSpawner();
        Host.Run(0.1f);
        // The flag is set only after 0.1 s of frames; the test expects that late setting to launch
        // nothing for 5 s.
        CameraMovement.canLaunchVainas = true;
        Host.Run(5);
        Assert.Empty(All("pod"));
    }

    [Fact]
    public void SceneryMovesRatingHidesSoundtrackLoops()
    {
        Host.NewRun("SCN1_Intro");
        Scene(null);
        Transform earth = GameObject.Find("earth").AddComponent<EarthMovement>().transform;
        Transform sun = Put("sun", new Vector3(0, 5, 0), go => go.AddComponent<SunMovement>());
        Transform sky = Put("sky", new Vector3(0, 0, 30), go => go.AddComponent<SkyMovement>());
        GameObject pegi = Host.Place("pegi", go => { go.AddComponent<Image>(); go.AddComponent<PegiDisplay>(); });
        var track = Host.Place("music", go => go.AddComponent<AudioSource>()).AddComponent<PlaySoundtrack>();
        AudioClip intro = track.audioClipIntro = new AudioClip(), loop = track.audioClipLoop = new AudioClip();
        AudioSource music = Src(track);
        // The mouse sits 300 px right of and 150 px below 960, 540, the point these tests use as
        // the screen centre.
        EngineHost.SetMouse(960 + 300, 540 - 150);

        Time.timeScale = 0;
        Host.Run(4.9f);
        Assert.True(pegi.activeSelf);
        Host.Run(0.2f);
        // The rating image shows until about 5 s even with time frozen.
        Assert.False(pegi.activeSelf);
        Time.timeScale = 1;
        Host.Run(8);
        // After 8 s of scaled time the intro clip plays unlooped, the earth is at 352 on y (8
        // degrees back from 0), the atmosphere about 352.8 locally, the sun 0.8 higher and the sky
        // shifted by (2, 1).
        Assert.True(music.isPlaying && music.clip == intro && !music.loop);
        Assert.InRange(earth.eulerAngles.y, 351.99f, 352.01f);
        Assert.InRange(earth.GetChild(0).localEulerAngles.y, 352.7f, 352.9f);
        Near(sun.position, new Vector3(0, 5.8f, 0));
        Near(sky.position, new Vector3(2, 1, 30));
        Host.Run(0.2f);
        // By 13.3 s in all, the looped clip has replaced the intro clip.
        Assert.True(music.isPlaying && music.clip == loop && music.loop);
        // Tab toggles the time scale between 0 and 1.
        Host.Tap(KeyCode.Tab);
        Assert.Equal(0, Time.timeScale);
        Host.Tap(KeyCode.Tab);
        Assert.Equal(1, Time.timeScale);
    }
}
