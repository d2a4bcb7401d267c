/*
 * Handles UI button events by playing a click sound, writing numeric panel and game-state codes
 * into the shared globalCS and CS_StartLevel1 statics, and loading scenes through a fade-in, scene
 * load and fade-out chain on Fader.Instance. Other scripts that read those codes decide which
 * panel is shown and whether gameplay runs.
 */
using UnityEngine;

public class CS_uiController : MonoBehaviour
{
    AudioSource enterSFX;
    AudioSource zombie1SFX;
    AudioSource zombie2SFX;
    AudioSource zombie3SFX;

    void Start()
    {
        // At least four AudioSource components are required, in this order.
        AudioSource[] allAudios = GetComponents<AudioSource>();
        enterSFX = allAudios[0];
        zombie1SFX = allAudios[1];
        zombie2SFX = allAudios[2];
        zombie3SFX = allAudios[3];
    }

    public void LoadTitle()  //โหลด ตำนานปริศนา Scene
    {
        enterSFX.Play();

        Screen.sleepTimeout = SleepTimeout.SystemSetting;  // ใช้การ sleep แบบปกติ
        Fader.Instance.FadeIn(1).LoadLevel("TitlePage").FadeOut(0.5f);

    }
    public void LoadArcadeGame()  //รูป Zobie หารางวัล
    {
        // State 0 holds enemies still until PlayGame sets it to 1.
        globalCS.gGameState = 0;
        globalCS.PanelState = 10;
        zombie2SFX.Play();
        Fader.Instance.FadeIn(1).LoadLevel("Main1").FadeOut(0.5f);

    }
    public void GoToMenu()
    {
        enterSFX.Play();
        Fader.Instance.FadeIn(1).LoadLevel("Main1").FadeOut(0.5f);

    }

    public void Pause()  //PauseGame
    {
        enterSFX.Play();

        // Any scale other than exactly 1 counts as paused, so the next press resumes at 1.
        if (Time.timeScale == 1)
        {
            // While paused the device may sleep; on resume sleep is turned off again.
            Screen.sleepTimeout = SleepTimeout.SystemSetting;  // ใช้การ sleep แบบปกติ

            Time.timeScale = 0;
            globalCS.gPause = 1;   //หยุดให้ Text Pause ปรากฏ globalCS.gPause==1
        }
        else
        {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;   // ไม่ sleeping game

            Time.timeScale = 1;
            globalCS.gPause = 0;  // ให้ Text Pause หดหายไป globalCS.gPause==0
        }
    }

    public void rolloverSnd()
    {
        enterSFX.Play();
    }

    public void PlayGame()  //Play Game
    {
        globalCS.gGameState = 1;
        globalCS.PanelState = 0;
    }

    public void ShowMission()
    {
        globalCS.PanelState = 11;
    }

    public void CloseMission()
    {
        globalCS.PanelState = 10;
    }

    public void ShowTopScore()
    {
        globalCS.PanelState = 12;
    }

    public void ShowControl()
    {
        globalCS.PanelState = 16;
    }

    public void CloseInputPanel()
    {
        enterSFX.Play();
        globalCS.gGameState = 0;
        globalCS.PanelState = 10;
        Fader.Instance.FadeIn(1).LoadLevel("Main1").FadeOut(0.5f);
    }

    public void CloseMissionComplete()
    {
        enterSFX.Play();
        // The bonus is added before the comparison, for example 250 becomes 1250.
        CS_StartLevel1.gPlayerScore += 1000;  //เริ่มต้น 0 + 1,000

        // Only a strictly higher score shows panel 14, so 1250 against a best of 1250 gives panel
        // 13.
        if (CS_StartLevel1.gPlayerScore > globalCS.gBestScore3)  //เทียบ ถ้า ใหม่ > 3 หรือไม่ ?
        {
            globalCS.PanelState = 14;  // แสดง ข้อความ topScore
        }
        else
        {
            globalCS.PanelState = 13;  // ไม่ต้องใส่ ข้อมูล
        }
    }

    public void RestartGame()  // Restart Button Control
    {
        enterSFX.Play();
        globalCS.gGameState = 0;
        globalCS.PanelState = 10;

        // Counters and limits are reset before the scene reloads, so the new level starts from
        // these values.
        CS_StartLevel1.globalMaxMouse = 150;  //กำหนดจำนวนปกติ
        CS_StartLevel1.globalMaxEnemy = 150;
        CS_StartLevel1.globalMouseCount = 0;  //เริ่มนับจำนวนปกติ
        CS_StartLevel1.globalEnemyCount = 0;
        Fader.Instance.FadeIn(1).LoadLevel("Main1").FadeOut(0.5f);
    }

    public void ShowHangmanMission()
    {
        globalCS.PanelState = 21;
    }

    public void CloseHangmanMission()
    {
        enterSFX.Play();
        globalCS.PanelState = 20;

    }

    public void ShowHangmanTopScore()
    {
        enterSFX.Play();
        globalCS.PanelState = 22; // ฉาก การแสดงคะเเนนสูงสุด ของเกมฝั่ง Hangman
    }

    public void CloseToStartPanel()
    {
        enterSFX.Play();
        globalCS.PanelState = 30; // กลับมาตัวต้น ข้อมูล เบื้องต้น
    }

    public void ShowFastestTime()
    {
        enterSFX.Play();
        globalCS.PanelState = 32; // แสดง เวลา
    }
}
