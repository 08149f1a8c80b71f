/*
 * Writes live and stored game values into an array of GUIText labels, and the CurrentScreenType
 * set on the component decides which value goes into which slot. Start caches the player and the
 * score handler and fills the menu-style screens once through GUITextDisplay. It then starts
 * CustomUpdate, which refreshes the gameplay and game-over screens about every 0.2 seconds. The
 * meaning of each DisplayText index depends on the screen type, and the array must be long enough
 * for the case in use.
 */
using UnityEngine;
using System.Collections;

public class GUITextManager : MonoBehaviour {
    public enum Screentype {
        none,
        gameplayscreen,
        gameoverscreen,
        Settingscreen,
        Shopscreen,
        HighScoreScreen,
        Garagescreen,
        MissionScreen
    }
    public static GUITextManager instance;
    public GUIText[] DisplayText;
    public ScoreHandler ScoreHandlervar;
    public PlayerController PlayerControllervar;
    GameObject player;
    /// <summary>
    /// Left at none, neither switch matches and no label is written.
    /// </summary>
    public Screentype CurrentScreenType = Screentype.none;

    void Start()
    {
        instance = this;
        // This is reset to 1 on every start, and the tutorial branch of CustomUpdate shows it as
        // the boost count.
        PlayerPrefs.SetInt("TutorialTotalBoost", 1);
        // Both lookups need objects named exactly "Player" and "ScorehandlerManager" in the scene,
        // and they must run before the first refresh reads from these fields.
        PlayerControllervar = GameObject.Find("Player").GetComponent<PlayerController>();
        ScoreHandlervar = GameObject.Find("ScorehandlerManager").GetComponent<ScoreHandler>();
        GUITextDisplay();
        StartCoroutine(CustomUpdate());
    }

    private IEnumerator CustomUpdate() {
        // After the wait the body runs once and then starts a new copy of itself, so the labels
        // update about five times a second while the component keeps running.
        yield return new WaitForSeconds(0.2f);
        switch(CurrentScreenType) {
            case Screentype.gameplayscreen:
                DisplayText[0].text = ScoreHandlervar._playerScore.ToString();
                     DisplayText[1].text = PlayerControllervar._PlayerDisplaySpeed.ToString();
                DisplayText[2].text = ScoreHandlervar.TotleCoins.ToString();
                DisplayText[3].text = ScoreHandlervar.mfPlayerDistenceTravelled.ToString();
                if(TutorialManager.instance.CheckTutorial == 0) {
                    DisplayText[4].text = PlayerPrefs.GetInt("TutorialTotalBoost").ToString();
                }
                else {
                    DisplayText[4].text = PlayerPrefs.GetInt("TotalBoost") + string.Empty;
                }
                // The value shown is the stored multiplier times the current double score, e.g. 2
                // × 3 shows "6"; an unset key reads as 0, so the label shows 0.
                DisplayText[5].text = (PlayerPrefs.GetInt("MissionMultiPlier") * ScoreHandlervar.currentDoubblecscore).ToString();
                break;
            case Screentype.gameoverscreen:
                DisplayText[0].text = ScoreHandlervar._playerScore.ToString();
                DisplayText[1].text = PlayerPrefs.GetInt("HighScore2").ToString();
                DisplayText[2].text = PlayerPrefs.GetInt("C1").ToString();
                break;
        }

        StartCoroutine(CustomUpdate());
    }

    /// <summary>
    /// This reads only stored prefs and is called once from Start, so these screens show later
    /// changes only if it is called again.
    /// </summary>
    public void GUITextDisplay() {
        switch(CurrentScreenType) {
            case Screentype.Settingscreen:
                DisplayText[0].text = PlayerPrefs.GetInt("C1").ToString();
                DisplayText[1].text = PlayerPrefs.GetInt("TotleAttempts").ToString();
                DisplayText[2].text = PlayerPrefs.GetInt("HighScore2").ToString();
                DisplayText[3].text = PlayerPrefs.GetInt("DeviceTotalDistence").ToString();
                break;
            case Screentype.Shopscreen:
                DisplayText[0].text = PlayerPrefs.GetInt("C1").ToString();
                break;
            case Screentype.HighScoreScreen:
                DisplayText[0].text = PlayerPrefs.GetInt("C1").ToString();
                break;
            case Screentype.Garagescreen:
                DisplayText[0].text = PlayerPrefs.GetInt("C1").ToString();
                break;
            case Screentype.MissionScreen:
                DisplayText[0].text = PlayerPrefs.GetInt("C1").ToString();
                break;
        }
    }
}
