/*
 * Drives the play scene frame by frame at 1/60 s and checks the aids. It checks which kind drops
 * for a given number of lives and level, when drops come, how each aid looks and flies, and what
 * catching one does to lives, score, the expansions and the counter. Build places fresh objects
 * and zeroes the frame count. WaitAid steps until a new object named "Aid" appears, then FlyOut or
 * Catch checks that one aid. Every drop time, frames / 60 seconds since the latest Build, goes
 * into drops, which Rolls checks against the deploys' schedule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AidTests
{
    /// <summary>
    /// The order matters twice: mats is indexed by it in FlyOut, and the three "EX-" entries are
    /// already in ordinal order, which the sorted comparison in AidsFollowTheLivesAndLevelBands
    /// relies on.
    /// </summary>
    static readonly string[] Kinds = { "LIFE", "EX-1", "EX-2", "EX-3" };
    /// <summary>
    /// One distinct Material per kind, so Assert.Same in FlyOut proves that the material and the
    /// label belong to the same kind.
    /// </summary>
    Material[] mats = Kinds.Select(_ => new Material()).ToArray();
    GameObject player;
    int frames;
    /// <summary>
    /// xUnit makes a new instance for each test, so this starts empty in every test, but Build does
    /// not clear it.
    /// </summary>
    List<float> drops = new List<float>();

    static void Size(Component c, float x, float y = 1) => EngineHost.SetSize(c, new Vector3(x, y, 1));

    // The play scene's objects that the aids use, placed as jobs.md lists them.
    void Build(int lives, int level)
    {
        Host.NewRun("SCN3_Play");
        GameData.playerLives = lives;
        GameData.playerLevel = level;
        Host.Place("Camera", g => g.AddComponent<Camera>(), null, "MainCamera");
        Host.Place("Spawner", null, null, "AIDSpawner").transform.position = new Vector3(0, 0, 80);
        Host.Place("PlaneEnd", g => { Size(g.AddComponent<Collider>(), 22, 2); g.AddComponent<AudioSource>(); }, null, "destino");
        Host.Place("LivesLocation", g => { g.AddComponent<AudioSource>(); g.AddComponent<LiveManager>().livePrefab = Host.Prefab("Life"); });
        player = Host.Place("Player", g =>
        {
            // Children 0 to 7 are p0, grabber, expansionGrab1 to expansionGrab3 at indices 2 to 4
            // (i = 3 gives "expansionGrab2"), then p5 to p7. Indices 1 to 4 get colliders, and
            // only the expansions are left without SetActive(true). Later checks use GetChild(1)
            // for the grabber, 2 to 4 for the expansions and 6 for the counter's spot.
            for (int i = 0; i < 8; i++)
            {
                bool ex = i >= 2 && i <= 4;
                var c = Host.Prefab(i == 1 ? "grabber" : ex ? "expansionGrab" + (i - 1) : "p" + i, null, g.transform);
                if (i >= 1 && i <= 4) Size(c.AddComponent<Collider>(), 1);
                if (ex) c.AddComponent<ExpansionGrabMovement>(); else c.SetActive(true);
            }
            g.transform.GetChild(6).transform.position = new Vector3(0, -1, 0);
            Host.Place("Sparks", p => p.AddComponent<ParticleSystem>(), g.transform);
        }, null, "Player");
        var counter = Host.Prefab("Counter", g =>
        {
            g.AddComponent<AudioSource>();
            g.AddComponent<CountdnTmer>().myDuration = 20;
            Host.Place("Count", c => c.AddComponent<Text>(), Host.Place("Canvas", null, g.transform).transform);
        });
        var aid = Host.Prefab("Aid", g =>
        {
            Size(g.AddComponent<Collider>(), 1);
            var m = g.AddComponent<AidHolderMovement>();
            m.myCounterPrefab = counter;
            (m.liveMaterial, m.ext1Material, m.ext2Material, m.ext3Material) = (mats[0], mats[1], mats[2], mats[3]);
            Host.Place("Look", c => c.AddComponent<Renderer>(), g.transform);
            Host.Place("Label", c => c.AddComponent<Text>(), g.transform);
        });
        Host.Place("Aids", g =>
        {
            g.AddComponent<AidManager>();
            g.AddComponent<AidLifeDeploy>().theAidPrefab = aid;
            g.AddComponent<AidExtensionDeploy>().theAidPrefab = aid;
            g.AddComponent<AudioSource>();
            Host.Place("Burst", p => p.AddComponent<ParticleSystem>(), g.transform);
        }).transform.position = new Vector3(0, 20, 0);
        frames = 0;
    }

    void Frame() { EngineHost.RunFrame(Host.Frame); frames++; }

    // Runs until an aid drops, then one frame more (its Start and first move); null if none.
    GameObject WaitAid(float seconds)
    {
        // seconds * 60 frames, so WaitAid(600) tries up to 36000 frames.
        for (int i = 0; i < seconds * 60; i++)
        {
            Frame();
            var aid = GameObject.Find("Aid");
            if (aid == null) continue;
            drops.Add(frames / 60f);
            // Renamed so that a later Find("Aid") only matches a newer drop.
            aid.name = "Seen";
            Assert.Null(GameObject.Find("Aid")); // one aid per drop
            Frame();
            return aid;
        }
        return null;
    }

    // Checks the aid's look and its flight from the AIDSpawner past z -5; returns its text.
    string FlyOut(GameObject aid)
    {
        string kind = aid.GetComponentInChildren<Text>().text;
        Assert.Same(mats[Array.IndexOf(Kinds, kind)], aid.transform.GetChild(0).GetComponent<Renderer>().material);
        Vector3 last = aid.transform.position;
        // One frame after the drop the aid is still just short of the spawner's z of 80.
        Assert.InRange(last.z, 79.74f, 79.76f);
        // An aid destroyed by the game compares equal to null, so last holds its position in the
        // final frame it still existed.
        while (aid != null) { last = aid.transform.position; Frame(); }
        Assert.InRange(last.z, -5f, -4.7f);
        Assert.InRange(last.x, -10f, 10f);
        Assert.InRange(last.y, 2.8f, 2.9f);
        return kind;
    }

    // Every drop came on a roll: 10 s after the deploy's Start, then every minGap..minGap+4 s.
    void Rolls(float start, int minGap) => Assert.Contains(Enumerable.Range(minGap, 5),
        g => drops.All(t => t > start + 9.99f && Math.Abs(Math.IEEERemainder(t - start - 10, g)) < 0.01));

    void Catch(GameObject aid)
    {
        // The player is moved onto the aid, and one frame later the catch must have removed the
        // aid and started both the PlaneEnd sound and the player's sparks.
        player.transform.position = aid.transform.position;
        Frame();
        Assert.True(aid == null);
        Assert.True(GameObject.Find("PlaneEnd").GetComponent<AudioSource>().isPlaying);
        Assert.True(player.GetComponentInChildren<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void LifeAidRollsBelowFourLivesAndCaughtAddsALife()
    {
        Build(3, 0);
        // With extensionType set beforehand, the check after the life aid shows that dropping it
        // sets the value back to 0.
        GameData.extensionType = 1; // as left by an earlier extension
        Assert.Equal("LIFE", FlyOut(WaitAid(600)));
        Assert.Equal(0, GameData.extensionType);
        Assert.True(GameObject.Find("Aids").GetComponentInChildren<ParticleSystem>().isPlaying);
        GameObject aid = WaitAid(600);
        // The life deploy's rolls count from 2/60 s, with gaps of 20 to 24 s.
        Rolls(2 / 60f, 20);

        Catch(aid);
        Assert.Equal(4, GameData.playerLives);
        Assert.Equal(15, GameData.playerScore);
        Assert.Equal(7, GameObject.Find("LivesLocation").Children().Count());
    }

    [Fact]
    public void ExtensionAidCaughtShowsTheExpansionUntilItsCounterEnds()
    {
        Build(6, 5);
        GameObject aid = WaitAid(600);
        Assert.Equal("EX-1", aid.GetComponentInChildren<Text>().text);
        // This is checked before the catch, one frame after the drop.
        Assert.InRange(aid.transform.eulerAngles.y, 1.3f, 1.4f);

        // The mouse y of 2000 lies above the 1080-pixel screen of the stub.
        EngineHost.SetMouse(960, 2000);
        Catch(aid);
        Collider grabber = player.transform.GetChild(1).GetComponent<Collider>();
        GameObject expansion = player.transform.GetChild(2).gameObject;
        Assert.False(grabber.enabled);
        Assert.True(expansion.activeSelf);
        Assert.Equal(15, GameData.playerScore);
        GameObject counter = GameObject.Find("Counter");
        Assert.Equal(player.transform.GetChild(6).position, counter.transform.position);

        Frame();
        Text count = counter.transform.GetChild(0).GetChild(0).GetComponent<Text>();
        // One frame after the catch, the 20-second counter shows 19.
        Assert.Equal("19", count.text);
        // Screen point (960, 990) at depth 7 maps to x 0, y ≈ (990/1080·2 − 1)·tan 30°·7 ≈ 3.37
        // and z 7 in the camera's frame.
        Assert.Equal(Camera.main.ScreenToWorldPoint(new Vector3(960, 990, 7)), counter.transform.position);
        Host.Run(1);
        Assert.Equal("18", count.text);
        Assert.InRange(expansion.transform.localEulerAngles.z, 40f, 41f);
        Host.Run(18);
        Assert.Equal("0", count.text);
        Assert.True(expansion.activeSelf);
        Frame();
        // Only the frame after the count reaches 0 does the counter go away, hiding the expansion
        // and re-enabling the grabber's collider.
        Assert.True(counter == null);
        Assert.False(expansion.activeSelf);
        Assert.True(grabber.enabled);
    }

    [Fact]
    public void AidsFollowTheLivesAndLevelBands()
    {
        Build(4, 4);
        // With 4 lives and level 4, nothing drops in 120 s.
        Assert.Null(WaitAid(120));
        // Each band is checked at both of its edges: 5 to 9 gives EX-1, 10 to 15 gives EX-2 and 16
        // to 19 gives EX-3.
        foreach (var (level, kind) in new[] { (5, "EX-1"), (9, "EX-1"), (10, "EX-2"), (15, "EX-2"), (16, "EX-3"), (19, "EX-3") })
        {
            GameData.playerLevel = level;
            Assert.Equal(kind, FlyOut(WaitAid(300)));
        }
        GameData.playerLevel = 20;
        var seen = new HashSet<string>();
        // At level 20 any of the three extensions can drop. Up to 30 drops are tried until all
        // three are seen.
        for (int i = 0; i < 30 && seen.Count < 3; i++) seen.Add(FlyOut(WaitAid(300)));
        Assert.Equal(Kinds.Skip(1), seen.OrderBy(k => k));
        Rolls(120 + 2 / 60f, 25); // the extension deploy starts the frame after AidManager enables it
    }

    [Fact]
    public void CaughtExtensionsTwoAndThreeShowTheirExpansionAndPoints()
    {
        // Each case gives the level, the expansion's child index, the score for catching it and
        // its z spin after Host.Run(1).
        foreach (var (level, child, points, spin) in new[] { (10, 3, 25, 320f), (16, 4, 35, 80f) })
        {
            Build(6, level);
            Catch(WaitAid(600));
            Transform ex = player.transform.GetChild(child);
            Assert.True(ex.gameObject.activeSelf);
            Assert.Equal(points, GameData.playerScore);
            Host.Run(1);
            Assert.InRange(ex.localEulerAngles.z, spin - 0.5f, spin + 0.5f);
            Host.Run(20);
            Assert.False(ex.gameObject.activeSelf);
            Assert.True(player.transform.GetChild(1).GetComponent<Collider>().enabled);
        }
    }
}
