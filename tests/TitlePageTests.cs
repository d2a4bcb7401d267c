/*
 * Checks the title scene by seeding PlayerPrefs, loading the scene with Load, clicking buttons by
 * name, and then checking globalCS fields, stored prefs and Count results for event text such as
 * "ResetPanel: sound 0". Store writes the first-launch flag and three ranked score and name slots
 * under keys ending in 1 to 3, and Scores and Names read the same slots back in that order. Some
 * tests call Engine.Run to advance time before checking state that follows a click.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class TitlePageTests : SceneTest
{
    static int[] Scores()
    {
        // Slots are read in order 1, 2, 3, so index 0 holds slot 1.
        return new[] { 1, 2, 3 }.Select(i => PlayerPrefs.GetInt("STZ_BestScore" + i)).ToArray();
    }

    static string[] Names()
    {
        return new[] { 1, 2, 3 }.Select(i => PlayerPrefs.GetString("STZ_Name" + i)).ToArray();
    }

    static void Store(int firstTimePlay)
    {
        PlayerPrefs.SetInt("STZ_FirstTimePlay", firstTimePlay);

        for (int i = 1; i <= 3; i++)
        {
            // Scores fall by slot: slot 1 gets 70, slot 2 gets 60 and slot 3 gets 50, so the
            // stored order is highest first.
            PlayerPrefs.SetInt("STZ_BestScore" + i, 80 - 10 * i);
            PlayerPrefs.SetString("STZ_Name" + i, "Player" + i);
        }
    }

    [Fact]
    public void FirstLaunchStoresDefaultsAndLaterLaunchReadsThem()
    {
        // A flag of 0 marks a first launch, so loading should overwrite the seeded 70/60/50 and
        // PlayerN values with zeros and "Bubbaloo" and set the flag to 1.
        Store(0);
        Load("TitlePage");

        Assert.Equal(1, PlayerPrefs.GetInt("STZ_FirstTimePlay"));
        Assert.Equal(new[] { 0, 0, 0 }, Scores());
        Assert.Equal(new[] { "Bubbaloo", "Bubbaloo", "Bubbaloo" }, Names());
        Assert.Equal((1, 0, 0, 0, 0, 500), (globalCS.gMusicState, globalCS.PanelState, globalCS.gPause, globalCS.gGameState, globalCS.ResetBar, globalCS.ResetBarMax));

        // With the flag at 1, loading reads the stored values, and the high score matches slot 1's
        // 70.
        Store(1);
        Load("TitlePage");

        Assert.Equal(70, globalCS.gHighScore);
        Assert.Equal((70, 60, 50), (globalCS.gBestScore1, globalCS.gBestScore2, globalCS.gBestScore3));
        Assert.Equal(("Player1", "Player2", "Player3"), (globalCS.gName1, globalCS.gName2, globalCS.gName3));
    }

    [Fact]
    public void MusicButtonSwapsOnAndOffAndLeavesOtherValues()
    {
        Load("TitlePage");

        Click("MusicButton");
        Assert.Equal(0, globalCS.gMusicState);
        Click("MusicButton");
        Assert.Equal(1, globalCS.gMusicState);
        // Each of the two clicks plays sound 0, giving a count of 2.
        Assert.Equal(2, Count("TitleUI: sound 0"));

        // A value other than 0 or 1 is expected to stay unchanged, so the button only swaps those
        // two states.
        globalCS.gMusicState = 5;
        Click("MusicButton");
        Assert.Equal(5, globalCS.gMusicState);
    }

    [Fact]
    public void ResetDialogShowsOnceHidesAndEmptiesTheBar()
    {
        Load("TitlePage");

        Click("ResetButton");
        Engine.Run(0.2f);
        Assert.Equal(1, globalCS.PanelState);
        Assert.Equal((1, 1), (Count("ResetPanel: sound 0"), Count("ResetPanel: trigger trigger_show")));
        // Opening the reset panel must not log anything for the exit panel.
        Assert.Equal(0, Count("ExitPanel"));

        Click("NoResetButton");
        Engine.Run(0.2f);
        Assert.Equal(0, globalCS.PanelState);
        Assert.Equal((1, 1), (Count("ResetPanel: sound 1"), Count("ResetPanel: trigger trigger_hide")));

        // A nonzero bar is seeded so the test can see the confirm click empty it.
        globalCS.ResetBar = 7;
        Click("ResetButton");
        Click("YesResetButton");
        Assert.Equal((0, 3), (globalCS.ResetBar, globalCS.PanelState));
        // Hide has now fired twice, once from No and once from Yes.
        Assert.Equal(2, Count("ResetPanel: trigger trigger_hide"));
    }

    [Fact]
    public void YesResetArcadeClearsStoredScoresAndNames()
    {
        Store(1);
        Load("TitlePage");
        // The bar is seeded so the test can see the arcade reset clear it.
        globalCS.ResetBar = 7;

        Click("YesResetArcade");

        Assert.Equal((0, 3), (globalCS.ResetBar, globalCS.PanelState));
        // Both the stored prefs and the globalCS copies are expected to be cleared.
        Assert.Equal(new[] { 0, 0, 0 }, Scores());
        Assert.Equal(new[] { "Bubbaloo", "Bubbaloo", "Bubbaloo" }, Names());
        Assert.Equal((0, 0, 0), (globalCS.gBestScore1, globalCS.gBestScore2, globalCS.gBestScore3));
        Assert.Equal(("Bubbaloo", "Bubbaloo", "Bubbaloo"), (globalCS.gName1, globalCS.gName2, globalCS.gName3));
    }

    [Fact]
    public void ExitDialogShowsHidesAndQuits()
    {
        Load("TitlePage");
        bool quit = false;
        Action onQuit = () => quit = true;

        Click("ExitButton");
        Assert.Equal(2, globalCS.PanelState);
        Assert.Equal((1, 1), (Count("ExitPanel: sound 0"), Count("ExitPanel: trigger trigger_show")));

        Click("NoQuitButton");
        Assert.Equal(0, globalCS.PanelState);
        Assert.Equal((1, 1), (Count("ExitPanel: sound 1"), Count("ExitPanel: trigger trigger_hide")));

        // The handler is removed before the assert so it does not stay attached to the static
        // event after this test.
        Application.quitting += onQuit;
        Click("YesQuitButton");
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void StartButtonPlaysBothSoundsAndLoadsMain1()
    {
        Load("TitlePage");

        Click("startButton");
        Assert.Equal((1, 1), (Count("TitleUI: sound 0"), Count("TitleUI: sound 1")));

        // The scene change is checked only after 1.6 s of engine time has passed.
        Engine.Run(1.6f);
        Assert.Equal("Main1", Scene);
    }
}
