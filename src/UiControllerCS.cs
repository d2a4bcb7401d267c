/*
 * Handles the menu buttons by playing a click sound and writing shared state in globalCS.
 * PanelState 1 opens the reset panel and 2 opens the exit panel, and the panel scripts react to
 * those values. The reset buttons also clear saved arcade scores.
 */
using UnityEngine;

public class UiControllerCS : MonoBehaviour
{
	AudioSource enterSFX;
	AudioSource funtimeSFX;

	void Start ()
    {
		// The first AudioSource is the click sound and the second plays only when starting the
		// game.
		AudioSource [] allAudios = GetComponents<AudioSource>();
		enterSFX = allAudios[0];
		funtimeSFX = allAudios[1];
	}

	public void MusicButton()
	{
		enterSFX.Play();
		
		// Swaps 0 and 1. Any other value is left as it is.
		if(globalCS.gMusicState == 1)
		{
			globalCS.gMusicState = 0;
		}
		else if(globalCS.gMusicState == 0)
		{
			globalCS.gMusicState = 1;
		}
	}
	
	public void ResetButton()
	{
		enterSFX.Play();
		
		globalCS.PanelState = 1;
	}
	
	public void YesResetButton()
	{
		enterSFX.Play();
		
		globalCS.ResetBar = 0;
		
		//Close Dialog Box
		globalCS.PanelState = 3;
	}
	
	public void YesResetArcade()
	{
		enterSFX.Play();
		
		globalCS.ResetBar = 0;
		
		//Close Dialog Box
		globalCS.PanelState = 3;
		
		JustArcadeData();
	}

	void JustArcadeData()
	{
		enterSFX.Play();
		
		// Writes the defaults and then reads them back, so globalCS matches the stored values.
		// gHighScore takes the first slot.
		PlayerPrefs.SetInt("STZ_BestScore1", 0);
		PlayerPrefs.SetInt("STZ_BestScore2", 0);
		PlayerPrefs.SetInt("STZ_BestScore3", 0);

		PlayerPrefs.SetString("STZ_Name1", "Bubbaloo");
		PlayerPrefs.SetString("STZ_Name2", "Bubbaloo");
		PlayerPrefs.SetString("STZ_Name3", "Bubbaloo");

		globalCS.gHighScore = PlayerPrefs.GetInt("STZ_BestScore1");
		globalCS.gBestScore1 = PlayerPrefs.GetInt("STZ_BestScore1");
		globalCS.gBestScore2 = PlayerPrefs.GetInt("STZ_BestScore2");
		globalCS.gBestScore3 = PlayerPrefs.GetInt("STZ_BestScore3");
		
		globalCS.gName1 = PlayerPrefs.GetString("STZ_Name1");
		globalCS.gName2 = PlayerPrefs.GetString("STZ_Name2");
		globalCS.gName3 = PlayerPrefs.GetString("STZ_Name3");
	}
	
	public void NoResetButton()
	{
		enterSFX.Play();
		
		globalCS.PanelState = 0;
	}

	public void ExitButton()
	{
		enterSFX.Play();
		
		globalCS.PanelState = 2;
	}
	
	public void YesQuitButton()
	{
		enterSFX.Play();
		
		Application.Quit();
	}
	
	public void NoQuitButton()
	{
		enterSFX.Play();
		
		globalCS.PanelState = 0;
	}

	public void startButton()
	{
		enterSFX.Play();
		funtimeSFX.Play();
		// Fades over one second, loads Main1, then fades back in over half a second.
		Fader.Instance.FadeIn(1.0f).LoadLevel("Main1").FadeOut(0.5f);
	}
}
