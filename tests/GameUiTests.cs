/*
 * Checks the Main1 UI script by clicking its public methods by name and running frames. It then
 * reads the static state in globalCS and CS_StartLevel1, the active scene, the fader's alpha and
 * the log. Each test starts from SceneTest's reset and loads Main1 itself.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GameUiTests : SceneTest
{
    [Fact]
    public void SceneChangesGoThroughTheFader()
    {
        Load("Main1");

        foreach (string method in new[] { "LoadArcadeGame", "GoToMenu", "CloseInputPanel" })
        {
            // Resets the state on each pass so results don't carry over, and clears the log so
            // Count sees only this pass.
            globalCS.gGameState = 1;
            globalCS.PanelState = 0;
            ClearLog();

            Click(method);
            // 1.6 seconds is 80 frames of 0.02 s, enough for the whole queued fade, load and fade
            // back.
            Engine.Run(1.6f);

            Assert.Equal(1, Count("Scene Main1 loaded"));
            Assert.Equal(method == "GoToMenu" ? (1, 0) : (0, 10), (globalCS.gGameState, globalCS.PanelState));
        }

        // Set beforehand so the assert below shows that LoadTitle puts the system setting back.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Click("LoadTitle");
        Engine.Run(1.6f);
        Assert.Equal("TitlePage", Scene);
        Assert.Equal(SleepTimeout.SystemSetting, Screen.sleepTimeout);
    }

    [Fact]
    public void RestartGameResetsTheLevelAndReloadsIt()
    {
        Load("Main1");
        CS_StartLevel1.globalMaxMouse = CS_StartLevel1.globalMaxEnemy = 1;
        CS_StartLevel1.globalMouseCount = CS_StartLevel1.globalEnemyCount = 9;
        globalCS.gGameState = 1;
        ClearLog();

        Click("RestartGame");
        Engine.Run(1.6f);

        Assert.Equal((0, 10), (globalCS.gGameState, globalCS.PanelState));
        Assert.Equal((150, 150, 0, 0), (CS_StartLevel1.globalMaxMouse, CS_StartLevel1.globalMaxEnemy, CS_StartLevel1.globalMouseCount, CS_StartLevel1.globalEnemyCount));
        Assert.Equal(1, Count("Scene Main1 loaded"));
    }

    [Fact]
    public void PauseStopsTimeOnlyAtExactlyOneAndHoldsTheZombie()
    {
        Load("Main1");
        Click("PlayGame");

        Click("Pause");
        float x = Program.zombie.transform.position.x;
        // At timeScale 0 Engine.Frame skips FixedUpdate and body movement, so x must not change
        // over these 50 frames.
        Engine.Run(1);
        Assert.Equal((0f, 1, SleepTimeout.SystemSetting), (Time.timeScale, globalCS.gPause, Screen.sleepTimeout));
        Assert.Equal(x, Program.zombie.transform.position.x);

        // Click runs one frame at timeScale 1, and the test expects that frame to move the zombie
        // to a greater x.
        Click("Pause");
        Assert.Equal((1f, 0, SleepTimeout.NeverSleep), (Time.timeScale, globalCS.gPause, Screen.sleepTimeout));
        Assert.True(Program.zombie.transform.position.x > x);

        // 0.5 is neither 0 nor 1; the test expects Pause to treat it as paused and set time back
        // to 1.
        Time.timeScale = 0.5f;
        Click("Pause");
        Assert.Equal((1f, 0), (Time.timeScale, globalCS.gPause));
    }

    [Fact]
    public void PanelButtonsSetTheirPanelState()
    {
        Load("Main1");
        var panels = new Dictionary<string, int>
        {
            ["ShowMission"] = 11, ["CloseMission"] = 10, ["ShowTopScore"] = 12, ["ShowControl"] = 16,
            ["ShowHangmanMission"] = 21, ["CloseHangmanMission"] = 20, ["ShowHangmanTopScore"] = 22,
            ["CloseToStartPanel"] = 30, ["ShowFastestTime"] = 32,
        };

        foreach (var panel in panels)
        {
            Click(panel.Key);
            Assert.Equal(panel.Value, globalCS.PanelState);
        }

        Click("PlayGame");
        Assert.Equal((1, 0), (globalCS.gGameState, globalCS.PanelState));

        ClearLog();
        Click("rolloverSnd");
        // Sound 0 is GameUI's first AudioSource, the index that AudioSource.Play logs.
        Assert.Equal(1, Count("GameUI: sound 0"));
    }

    [Fact]
    public void MissionCompleteAddsBonusAndOpensTopScoreOnlyAboveThird()
    {
        Load("Main1");
        globalCS.gBestScore3 = 1000;

        // Traced from the asserts: 250 plus a bonus of 1000 gives 1250, above gBestScore3's 1000,
        // so panel 14; 0 plus 1000 gives 1000, not above, so panel 13.
        CS_StartLevel1.gPlayerScore = 250;
        Click("CloseMissionComplete");
        Assert.Equal((1250, 14), (CS_StartLevel1.gPlayerScore, globalCS.PanelState));

        CS_StartLevel1.gPlayerScore = 0;
        Click("CloseMissionComplete");
        Assert.Equal((1000, 13), (CS_StartLevel1.gPlayerScore, globalCS.PanelState));
    }

    [Fact]
    public void FaderLoadsAfterTheFadeInAndEndsWhilePaused()
    {
        Load("Main1");
        Click("Pause");
        Click("LoadTitle");

        // Paused, yet the fader runs on unscaled time: after 45 frames the scene is still Main1
        // and mostly black, 15 more pass the load, and a further 30 clear it.
        Engine.Run(0.9f);
        Assert.Equal("Main1", Scene);
        Assert.InRange(GUI.color.a, 0.8f, 1);

        Engine.Run(0.3f);
        Assert.Equal("TitlePage", Scene);
        Assert.InRange(GUI.color.a, 0.5f, 1);

        Engine.Run(0.6f);
        Assert.Equal(0, GUI.color.a);
    }
}
