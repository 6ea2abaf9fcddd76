using UnityEngine;
using Xunit;

public class ScreensTests
{
    /// <summary>The first scene's object, StateManager with GameData, as the start places it.</summary>
    static StateManager StartGame()
    {
        Host.NewRun("SCN0_Start");
        GameObject start = Host.Place("StateManager", go => { go.AddComponent<StateManager>(); go.AddComponent<GameData>(); });
        Host.Run(0.1f);
        return start.GetComponent<StateManager>();
    }

    [Fact]
    public void StartGoesToTheIntroAndSpaceWaitsForItsEnd()
    {
        StartGame();
        Assert.Equal("SCN1_Intro", Host.Scene);

        Host.Tap(KeyCode.Space);
        Assert.Equal("SCN1_Intro", Host.Scene);

        GameData.isIntroOver = true;
        Host.Tap(KeyCode.Space);
        Assert.Equal("SCN2_Menu", Host.Scene);
    }
}
