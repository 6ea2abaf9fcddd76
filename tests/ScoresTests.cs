/*
 * Checks the save-player and high-score screens: the default table, the shown score, name entry,
 * ranking a saved score and clearing the table. Display and Table build those screens' objects
 * with components at fixed child indexes. The scores live in PlayerPrefs as name0 to name9, score0
 * to score9 and level0 to level9, slot 0 the highest.
 */
using System.Linq;
using Assets.Code.States;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScoresTests
{
    /// <summary>The save-player screen's "Display": child 1 score Text, child 3 the name field, child 4 the message.</summary>
    static GameObject Display() => Host.Place("Display", go =>
    {
        // Child order is read by index: 1 the score Text, 3 the input field, 4 the message.
        Host.Place("Title", null, go.transform);
        Host.Place("Score", d => d.AddComponent<Text>(), go.transform);
        Host.Place("Label", null, go.transform);
        Host.Place("InputFieldPlayer", d => { d.AddComponent<InputField>(); d.AddComponent<Image>(); }, go.transform);
        Host.Place("Message", d => d.AddComponent<Text>(), go.transform);
        go.AddComponent<PlayerNameGrabber>();
        go.AddComponent<ScoreManager>();
    });

    /// <summary>The scores screen's table: child 3 names Text, child 4 scores Text.</summary>
    static GameObject Table() => Host.Place("HighScores", go =>
    {
        // Only parts 3 and 4 get a Text.
        for (int i = 0; i < 5; i++) Host.Place("Part" + i, d => { if (i >= 3) d.AddComponent<Text>(); }, go.transform);
        go.AddComponent<ShowHighScores>();
    });

    static T Part<T>(GameObject go, int child) where T : Component => go.transform.GetChild(child).GetComponent<T>();

    /// <summary>
    /// Ten lines, each ending in a newline, the layout of both table texts.
    /// </summary>
    static string Lines(System.Func<int, string> line) => string.Concat(Enumerable.Range(0, 10).Select(i => line(i) + "\n"));

    [Fact]
    public void WithoutATableTheDefaultsAreWrittenAndTheScoreShown()
    {
        foreach (string scene in new[] { "SCN7_SavePlayer", "SCN5_Scores" })
        {
            // With no table stored, one frame fills all ten slots with RED, 100 and level 2.
            Host.NewRun(scene);
            GameData.playerScore = 1800;
            GameData.playerLevel = 3;
            GameObject display = Display();
            Host.Run(Host.Frame);

            for (int i = 0; i < 10; i++)
            {
                Assert.Equal("RED", PlayerPrefs.GetString("name" + i));
                Assert.Equal(100, PlayerPrefs.GetInt("score" + i));
                Assert.Equal(2, PlayerPrefs.GetInt("level" + i));
            }
            // ScoreManager rewrites the grabber's "score    Llevel" with the score alone only on the save-player screen.
            Assert.Equal(scene == "SCN7_SavePlayer" ? "1800" : "1800    L3", Part<Text>(display, 1).text);

            // Space saved twice ranks the score once.
            Host.Tap(KeyCode.Space);
            Host.Tap(KeyCode.Space);
            // 1800 takes slot 0 and the 100s move down only once.
            Assert.Equal(new[] { 1800, 100, 100 }, Enumerable.Range(0, 3).Select(i => PlayerPrefs.GetInt("score" + i)));
        }
    }

    [Fact]
    public void TheNameIsFixedOnlyWithReturnDown()
    {
        Host.NewRun("SCN7_SavePlayer");
        GameObject display = Display();
        Host.Run(Host.Frame);
        var grabber = display.GetComponent<PlayerNameGrabber>();
        var field = Part<InputField>(display, 3);
        Text message = Part<Text>(display, 4);

        // Without Return held the name is not taken: the field stays empty and editable and no
        // message appears.
        grabber.GetHeroName("ace");
        Assert.Equal("", field.text);
        Assert.True(field.enabled && field.image.enabled);
        Assert.Equal("", message.text);

        EngineHost.Press(KeyCode.Return);
        grabber.GetHeroName("ace");
        // With Return held the name is stored upper-cased and the field and its image are
        // disabled.
        Assert.Equal("ACE", field.text);
        Assert.False(field.enabled || field.image.enabled);
        Assert.Equal("PLAYER SAVED!", message.text);
    }

    [Fact]
    public void SpaceRanksTheScoreAndTheScoresScreenListsItThenXClears()
    {
        StateManager manager = Host.StartGame();
        // Set so the X clear can be shown to keep it.
        PlayerPrefs.SetInt("SkipIntro", 1);
        for (int i = 0; i < 10; i++)
        {
            PlayerPrefs.SetString("name" + i, "P" + i);
            PlayerPrefs.SetInt("score" + i, 1000 - 100 * i);
            PlayerPrefs.SetInt("level" + i, i + 1);
        }
        GameData.playerScore = 600;
        GameData.playerLevel = 3;
        // Switching to the won state loads the save-player scene.
        manager.SwitchState(new State6Won(manager));
        Host.Run(Host.Frame);
        Assert.Equal("SCN7_SavePlayer", Host.Scene);

        GameObject display = Display();
        Host.Run(Host.Frame);
        // Return is held while the name is entered, so ACE is taken; Space then saves and opens
        // the scores screen.
        EngineHost.Press(KeyCode.Return);
        display.GetComponent<PlayerNameGrabber>().GetHeroName("ace");
        Host.Run(Host.Frame);
        Host.Tap(KeyCode.Space);
        Assert.Equal("SCN5_Scores", Host.Scene);

        // The tie ranks below the old 600, and the old tenth (100) drops off.
        int[] old = { 0, 1, 2, 3, 4, -1, 5, 6, 7, 8 };
        GameObject table = Table();
        Host.Run(Host.Frame);
        Assert.Equal(Lines(i => old[i] < 0 ? "ACE" : "P" + old[i]), Part<Text>(table, 3).text);
        // Table score lines are the score, five spaces, L and the level; the save screen's line
        // uses four spaces.
        Assert.Equal(Lines(i => old[i] < 0 ? "600     L3" : (1000 - 100 * old[i]) + "     L" + (old[i] + 1)), Part<Text>(table, 4).text);

        // X empties all thirty name, score and level entries but keeps SkipIntro.
        Host.Tap(KeyCode.X);
        Assert.Equal(1, PlayerPrefs.GetInt("SkipIntro"));
        for (int i = 0; i < 10; i++)
            Assert.True(PlayerPrefs.GetString("name" + i) == "" && PlayerPrefs.GetInt("score" + i) == 0 && PlayerPrefs.GetInt("level" + i) == 0);

        // Back through the menu, the emptied table is refilled with the defaults and listed.
        Host.Tap(KeyCode.Space);
        // Space leads to the menu and Alpha3 back to the scores screen.
        Host.Tap(KeyCode.Alpha3);
        Assert.Equal("SCN5_Scores", Host.Scene);
        table = Table();
        Host.Run(Host.Frame);
        Assert.Equal(Lines(i => "RED"), Part<Text>(table, 3).text);
        Assert.Equal(Lines(i => "100     L2"), Part<Text>(table, 4).text);
    }
}
