/*
 * Runs the game-over screen: on load it disables boost, shows or hides the high-score marker,
 * requests an ad, reports the score outward and spawns the game-over sub-screen. OnSelectedEvent
 * stores the tapped button's name in clickedButtonName and routes Menu, Retry and Garage through
 * CheckJLReward into ButtonEvent, which branches on that stored name. Menu and the back button
 * reload the current level. Retry closes the sub-screen, saves the score and flags a restart,
 * while Garage saves the score and switches to the garage screen with its own sub-screen manager.
 */
using UnityEngine;

public class GameOverScreenGUIItemManager : GUIItemsManager
{
    public string EnterInput = string.Empty;
    public TouchScreenKeyboard keyboard;
    private string clickedButtonName = string.Empty;
    public GameObject GarageSubscreenmanager;
    public GameObject GameOverSubscreenManager;
    private int DisplayClaimOptCount = 3;
    [SerializeField]
    private GUIItemText _JLText;
    [SerializeField]
    private GUIItemText[] _JLTargetDistanceTexts;
    [SerializeField]
    private GUIItemText[] _JLRewardPointsTexts;
    [SerializeField]
    private GUIItemButton[] JlClaimeNowButtons;
    [SerializeField]
    private GUIItemImage[] _JLClaimStampImages;
    private bool IsClaimAvailable;
    private bool IsJLClaimed;
    private int RewardPoints;
    private int RewardNumber;
    private int TargetDistance;
    private int DisplayIndex;
    private int startIndex;
    private string _currentname = string.Empty;
    private bool mbCrossPromotion = false;
    public GameObject HighSCore;
    private bool mbIsAdEnable;
    public GUIItemButton _Menu;
    public GUIItemButton _Replay;
    public GUIItemButton _CashPlay;
    public GUIItemButton _Garage;
    private void Awake()
    {
        BoostController._instance.IsBoostDeActivate = true;
        BoostController._instance.InIt();
        // The marker is shown only while OneTimeHighScoreDisplayEffect is false.
        if (!ScoreHandler._instance.OneTimeHighScoreDisplayEffect)
        {
            HighSCore.SetActive(true);
        }
        else
        {
            HighSCore.SetActive(false);
        }
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "3", null);
    }
    // Use this for initialization
    void Start()
    {
        Init();
        // Custom, CustomWithQuit and CustomWithIAP builds hide the cash-play button; other build
        // types leave it as it is set in the scene.
        CustomStatus();
        ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Score, ScoreHandler._instance._playerScore + string.Empty, null);
        GamePlayHandler.instance.GameType = eGameType.NewGame;
        // Unity names the copy with a "(Clone)" suffix, and that name is how Retry and Garage find
        // it later to close it.
        Instantiate(GameOverSubscreenManager);
        // If a mission-complete screen is already up, this screen's buttons are disabled.
        if (GameObject.Find("MissionCompleteScreenManager(Clone)") != null)
            DisableAllButtons();
        RewardMobHandler.mInstance.ShowRewardMobButton();
        RewardMobHandler.mInstance.Reset();
    }

    private void CustomStatus()
    {
        eEXTERNAL_Build_Type aBuildType = ExternalInterfaceHandler.Instance.BuildType;
        switch (aBuildType)
        {
            case eEXTERNAL_Build_Type.Custom:
                _CashPlay.gameObject.SetActive(false);
                break;
            case eEXTERNAL_Build_Type.CustomWithQuit:
                _CashPlay.gameObject.SetActive(false);
                break;
            case eEXTERNAL_Build_Type.CustomWithIAP:
                _CashPlay.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Raises the selected event.
    /// </summary>
    /// <param name="item">Item.</param>
    public override void OnSelectedEvent(GUIItem item)
    {
        // Taps are ignored until the manager has settled and has a screen manager.
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            if (_screenManager != null)
            {
                // This must be stored before CheckJLReward runs, because ButtonEvent branches on
                // this field and not on the item.
                clickedButtonName = item.name;
                if (item.name == "Menu")
                {
                    CheckJLReward();
                }
                if (item.name == "Retry")
                {
                    CheckJLReward();
                    // The analytics event is sent after the retry has already been handled by
                    // CheckJLReward.
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "GamePlay_GameStart_GameOverRetry", null);
                }

                if (item.name == "Garage")
                {
                    CheckJLReward();
                }

                if (item.name == "ShareButton")
                {

                    // This shares the stored best score, not the score of the run that just ended.
                    int _highScore = PlayerPrefs.GetInt("HighScore2");
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ShareScore, string.Empty + _highScore, null);
                }

                if (item.name.Contains("JLClaimNowButton"))
                {
                }
            }
        }
    }

    public override void OnBackButton()
    {
        CrossPromotionBackButton();
    }

    private void CrossPromotionBackButton()
    {
        // Reloading the loaded level resets the whole scene instead of switching screens.
        Application.LoadLevel(Application.loadedLevel);
    }

    private void ButtonEvent(string name)
    {
        if (mbCrossPromotion)
            return;
        if (name.Equals("Menu"))
        {
            CrossPlatformMenu();
        }
        else if (name.Equals("Retry"))
        {
            CrossPlatformRetry();
        }
        else if (name.Equals("Garage"))
        {
            GamePlayHandler.instance.BG.SetActive(false);
            string lPlayerName = PlayerPrefs.GetString("DevicePlayerName");
            // The score is saved under the stored device player name before leaving, the same way
            // Retry does it.
            ScoreHandler._instance.UpdateScoreForPlayer(lPlayerName, ScoreHandler._instance._playerScore);
            GameObject.Find("GameOverSubScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
            _screenManager.LoadScreen("GarageScreen");
            GamePlayHandler.instance._ScreenName = "GameOver";
            Instantiate(GarageSubscreenmanager);
        }
    }

    private void CrossPlatformMenu()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    private void CrossPlatformRetry()
    {
        GameObject.Find("GameOverSubScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
        string lPlayerName = PlayerPrefs.GetString("DevicePlayerName");
        ScoreHandler._instance.UpdateScoreForPlayer(lPlayerName, ScoreHandler._instance._playerScore);
        // This only sets the flag on the gameplay handler; it starts no new run itself.
        GamePlayHandler.instance._ISRestart = true;
    }

    private void CheckJLReward()
    {
        ButtonEvent(clickedButtonName);
    }
}
