/*
 * Keeps game-wide state in public static fields and loads the three saved best scores and names
 * from PlayerPrefs when the object awakes. On the first launch it seeds the saved entries with
 * zero scores and a default name instead. Start then resets the per-session flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class globalCS : MonoBehaviour
{
    public static int gFirstTimePlay;
    public static int gMusicState;
    public static int PanelState;
    public static int gPause;
    public static int ResetBar;
    public static int ResetBarMax;
    public static int gGameState;
    public static int gHighScore;
    public static int gBestScore1;
    public static int gBestScore2;
    public static int gBestScore3;
    public static string gName1;
    public static string gName2;
    public static string gName3;

    void Awake()
    {      
        
        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install reads 0 and takes the
        // setup branch.
        gFirstTimePlay = PlayerPrefs.GetInt("STZ_FirstTimePlay");

        if (gFirstTimePlay < 1) 
        {
            setupnewGame();
        }
        else 
        {
            // The high score mirrors the first best-score slot, since both read STZ_BestScore1.
            gHighScore = PlayerPrefs.GetInt("STZ_BestScore1");

            gBestScore1 = PlayerPrefs.GetInt("STZ_BestScore1");
            gBestScore2 = PlayerPrefs.GetInt("STZ_BestScore2");
            gBestScore3 = PlayerPrefs.GetInt("STZ_BestScore3");

            gName1 = PlayerPrefs.GetString("STZ_Name1");
            gName2 = PlayerPrefs.GetString("STZ_Name2");
            gName3 = PlayerPrefs.GetString("STZ_Name3");
        }
        
    }

    /// <summary>
    /// Unlike the saved values, these session fields are reset each time this object starts.
    /// </summary>
    void Start()
    {
        gMusicState = 1;
        PanelState = 0;
        gPause = 0;
        gGameState = 0;

        ResetBar = 0;
        ResetBarMax = 500;
    }

    void setupnewGame()
    {
        // Setting the flag to 1 makes later launches take the loading branch in Awake.
        PlayerPrefs.SetInt("STZ_FirstTimePlay", 1);

        PlayerPrefs.SetInt("STZ_BestScore1", 0);
        PlayerPrefs.SetInt("STZ_BestScore2", 0);
        PlayerPrefs.SetInt("STZ_BestScore3", 0);

        PlayerPrefs.SetString("STZ_Name1", "Bubbaloo");
        PlayerPrefs.SetString("STZ_Name2", "Bubbaloo");
        PlayerPrefs.SetString("STZ_Name3", "Bubbaloo");

        // The globals take the same defaults, as a later launch reads them.
        gHighScore = gBestScore1 = gBestScore2 = gBestScore3 = 0;
        gName1 = gName2 = gName3 = "Bubbaloo";
    }
}
