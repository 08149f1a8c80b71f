/*
 * Runs the high-score screen: Start marks Local as selected, attaches to an existing high-score
 * sub-screen or creates one, adjusts the layout for custom builds and calls Init. The tab buttons
 * swap or close that sub-screen, and Menu and the back button reload the level. Play closes the
 * sub-screen and starts a run or the tutorial, and OVERALL asks the external interface to show
 * scores. mCreatedHCSubScreen holds the sub-screen so later taps can close it.
 */
using UnityEngine;


public class HighScoreScreenGUIItemManager : GUIItemsManager
{
    public ButtonList ButtonListVar;
    public GameObject HighScoreSubscreen;
    private ScreenManager mCreatedHCSubScreen;

    public GameObject Local;
    public GameObject Overall;

    // Use this for initialization
    void Start()
    {
        ButtonListVar = this.gameObject.GetComponent<ButtonList>();
        ButtonListVar.SetSelectedState("Local");
        // Looking up the existing clone first stops a second sub-screen from being created when
        // one is already open.
        GameObject _highscoreScreenmanager = GameObject.Find("HighScoreSubScreenManager(Clone)");
        if (_highscoreScreenmanager == null)
        {
            mCreatedHCSubScreen = Instantiate(HighScoreSubscreen).GetComponent<ScreenManager>();
        }
        else
        {
            mCreatedHCSubScreen = _highscoreScreenmanager.GetComponent<ScreenManager>();
        }

        CustomStatus();
        Init();
    }

    private void CustomStatus()
    {
        eEXTERNAL_Build_Type aBuildType = ExternalInterfaceHandler.Instance.BuildType;
        switch (aBuildType)
        {
            case eEXTERNAL_Build_Type.Custom:
                // Custom builds hide the Overall button and set the end position x of the Local
                // button's entry animation to 0.5.
                Overall.gameObject.SetActive(false);
                Local.GetComponent<MenuItemEntryAnim>()._EndPos.x = 0.5f;
                break;
        }
    }

    #region BackButton
    public override void OnBackButton()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
    #endregion

    /// <summary>
    /// Raises the selected event.
    /// </summary>
    /// <param name="item">Item.</param>
    public override void OnSelectedEvent(GUIItem item)
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
            if (_screenManager != null)
            {
                // Local runs the same find-or-create step as Start, so it brings back a sub-screen
                // that Challenges or FRIENDS closed.
                if (item.name == "Local")
                {
                    ButtonListVar.SetSelectedState(item.name);
                    GameObject _highscoreScreenmanager = GameObject.Find("HighScoreSubScreenManager(Clone)");
                    if (_highscoreScreenmanager == null)
                    {
                        mCreatedHCSubScreen = Instantiate(HighScoreSubscreen).GetComponent<ScreenManager>();
                    }
                    else
                    {
                        mCreatedHCSubScreen = _highscoreScreenmanager.GetComponent<ScreenManager>();
                    }
                }
                else if (item.name == "Menu")
                {
                    Application.LoadLevel(Application.loadedLevel);
                }
                else if (item.name == "Play")
                {
                    GamePlayHandler.instance.BG.SetActive(false);
                    if (mCreatedHCSubScreen != null)
                        mCreatedHCSubScreen.closeScreenManager();
                    GamePlayHandler.instance.LoadGamePlayScreen();
                    // A stored "TutorialChecKey" of 1 starts the countdown at 0 and builds the
                    // gameplay sub-screen; any other value, including an unset key, runs the
                    // tutorial first.
                    if (PlayerPrefs.GetInt("TutorialChecKey") == 1)
                    {
                        GamePlayHandler.instance._bCountDown = true;
                        GamePlayHandler.instance.CountValue = 0;
                        GamePlayHandler.instance.GameplaySubScreenGenerator();
                    }
                    else
                    {
                        TutorialManager.instance.InIt();
                        TutorialManager.instance.TutorialHandler();
                    }
                }
                else if (item.name == "Challenges")
                {
                    if (mCreatedHCSubScreen != null)
                        mCreatedHCSubScreen.closeScreenManager();
                }
                else if (item.name == "FRIENDS")
                {
                    ButtonListVar.SetSelectedState(item.name);
                    // FRIENDS closes the sub-screen and leaves it closed; in this class only Local
                    // creates it again.
                    if (mCreatedHCSubScreen != null)
                        mCreatedHCSubScreen.closeScreenManager();
                }
                else if (item.name == "OVERALL")
                {
                    // The callback does nothing, so the result of this request is not used here.
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score, " ", ExternalCallBack);
                }
            }
    }
    private void ExternalCallBack(eEXTERNAL_REQ_TYPE pReqType, string pData, string pStatus)
    {
    }
}
