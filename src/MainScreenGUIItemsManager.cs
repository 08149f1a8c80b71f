/*
 * Builds the home menu and routes its button taps. Awake first shows or hides buttons and sets
 * their entry-animation end positions for the current build type, then Start initialises the
 * manager and marks the next run as a new game. Taps that open screens go straight to the screen
 * manager, while purchases, sign-in, sign-out and quit go through ExternalInterfaceHandler
 * requests. Purchase and sign-in results come back through callbacks that refresh the same
 * buttons. The remove-ads result is also stored in PlayerPrefs, which CustomStatus reads on every
 * call.
 */
using UnityEngine;
using System;

public class MainScreenGUIItemsManager : GUIItemsManager 
{
    private static int counter = 0;
   public GameObject GarageSubscreenmanager;
    public GameObject DailyBonusSubScreenManager;
    public GameObject _ReturnToMenu;

    /// <summary>
    /// Free builds show it until the IsAdsRemoved preference reads 1, and Premium and both Custom
    /// builds hide it. CustomWithIAP and FreeWithOutIAP leave it as the scene has it.
    /// </summary>
    [SerializeField]private GameObject _RemoveAds;

    [SerializeField] private GUIItemImage mSignInImage;
    [SerializeField] private Texture2D[] mSignInImages;

    /// <summary>
    /// The sign-in and sign-out buttons form a pair that UpdateSignInStatus keeps opposite, so
    /// exactly one of them is visible after each sign-in or sign-out result.
    /// </summary>
    [SerializeField] private GameObject mSignInBtn;
    [SerializeField] private GameObject mSignOutBtn;
    [SerializeField] private GameObject Achievement;
    [SerializeField] private GameObject CoinShop;
    [SerializeField] private GameObject misson;
    [SerializeField] private GameObject Garage;
    /// <summary>
    /// Unity runs Awake before Start, so the background ad mode and the button layout are settled
    /// before Init runs in Start.
    /// </summary>
    void Awake()
    {
        ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
        CustomStatus();
        RewardMobHandler.mInstance.ShowRewardMobButton();
       
      
    }


   
    /// <summary>
    /// While this is true, OnSelectedEvent returns at once and every tap on this screen is ignored.
    /// </summary>
    bool mbCrossPromotion = false;
    void Start()
    {
        Init();
        // Each time this screen starts, the game type is reset to NewGame, so a run launched from
        // here starts fresh.
        GamePlayHandler.instance.GameType = eGameType.NewGame;
        SoundManager.instance.BGMusicPlay();
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen, "HomeScreen",null); 
    }
	/// <summary>
	/// Switches on the build type to decide which menu buttons exist. For builds that drop buttons,
	/// it also moves the remaining ones to new entry-animation end positions. A build type with no
	/// case here changes nothing, and repeated calls give the same result.
	/// </summary>
	private void CustomStatus()
    {
        switch(ExternalInterfaceHandler.Instance.BuildType)
        {
            case eEXTERNAL_Build_Type.Free:
                {

                    // PlayerPrefs.GetInt returns 0 for a key that was never set, so a fresh
                    // install shows the remove-ads button.
                    if (PlayerPrefs.GetInt("IsAdsRemoved") == 1)
                    {
                        _RemoveAds.gameObject.SetActive(false);
                    }
                    else
                    {
                        _RemoveAds.gameObject.SetActive(true);
                    }
                 
                    this. _ReturnToMenu.gameObject.SetActive(false);
                }
                break;
            case eEXTERNAL_Build_Type.Premium:
                {
                    this._ReturnToMenu.gameObject.SetActive(false);
                     this._RemoveAds.gameObject.SetActive(false);
                }
                break;
            case eEXTERNAL_Build_Type.Custom:
                {
                    this. _ReturnToMenu.gameObject.SetActive(false);
                    this._RemoveAds.gameObject.SetActive(false);
                    this.mSignInBtn.gameObject.SetActive(false);
                    this.Achievement.gameObject.SetActive(true);
                    this.CoinShop.gameObject.SetActive(false);
                    // With the coin shop and sign-in hidden, the three remaining buttons are
                    // spread evenly along x: missions at 0.25, garage at 0.5 and achievements at
                    // 0.75. These values must stay consistent with each other, or the buttons
                    // overlap.
                    this.Garage.GetComponent<MenuItemEntryAnim>()._EndPos.x = 0.5f;
                    this.Achievement.GetComponent<MenuItemEntryAnim>()._EndPos.x = 0.75f;
                    this.misson.GetComponent<MenuItemEntryAnim>()._EndPos.x = 0.25f;

                }
                break;
            case eEXTERNAL_Build_Type.CustomWithQuit:
                {
                    this._ReturnToMenu.gameObject.SetActive(true);
                    this._RemoveAds.gameObject.SetActive(false);
                    this.mSignInBtn.gameObject.SetActive(false);
                    this.Achievement.gameObject.SetActive(true);
                     this.CoinShop.gameObject.SetActive(false);
                     this.Garage.GetComponent<MenuItemEntryAnim>()._EndPos.x = 0.5f;
                    this.Achievement.GetComponent<MenuItemEntryAnim>()._EndPos.x = 0.75f;
                    this.misson.GetComponent<MenuItemEntryAnim>()._EndPos.x = 0.25f;
                }
                break;
            // CustomWithIAP only hides quit and sign-in, so the coin shop and remove-ads buttons
            // stay as the scene has them.
            case eEXTERNAL_Build_Type.CustomWithIAP:
                {
                    this._ReturnToMenu.gameObject.SetActive(false);
                    this.mSignInBtn.gameObject.SetActive(false);
                }
                break;
            case eEXTERNAL_Build_Type.FreeWithOutIAP:
                {
                    this. _ReturnToMenu.gameObject.SetActive(false);
                    this.CoinShop.gameObject.SetActive(false);
                     this.Garage.GetComponent<MenuItemEntryAnim>()._EndPos.x = 0.5f;
                    this.Achievement.GetComponent<MenuItemEntryAnim>()._EndPos.x = 0.75f;
                    this.misson.GetComponent<MenuItemEntryAnim>()._EndPos.x = 0.25f;
                }
                break;
        }
    }
    /// <summary>
    /// Dispatches on the tapped item's GameObject name. The names are distinct, so at most one
    /// branch runs per tap even though the branches are separate ifs. An unmatched name does
    /// nothing.
    /// </summary>
    public override void OnSelectedEvent(GUIItem item)
    {
        // Taps are acted on only once the manager has reached Settled and has a screen manager.
        // Earlier taps are dropped.
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
        {
            if (mbCrossPromotion) { return; }
            if (item.name == "Drive")
            {
                // The boost controller is initialised and the gameplay screen loaded before
                // choosing between the normal start and the tutorial, so both paths start from a
                // loaded gameplay screen.
                BoostController._instance.InIt();
                GamePlayHandler.instance.LoadGamePlayScreen(); 
			 
			// When CheckTutorial is 1, the game-start subscreen is generated directly. Any other
			// value runs the tutorial first.
			if(TutorialManager.instance.CheckTutorial==1)
                 { 
                GamePlayHandler.instance.ISgameStartSubScreenGenerator();
               }
               else
               {
                   TutorialManager.instance.InIt();
                   TutorialManager.instance.TutorialHandler();
               }

                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "GamePlay_GameStart_Play", null);

            }
            if (item.name == "CoinShop") 
            {        
                _screenManager.LoadScreen("ShopPageScreen");
            }
            // The quit button and the device back button both end the app by sending
            // ApplicationQuit through the external interface.
            if (item.name == "ReturnToMenu")

            {
			  ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit,string.Empty, null);
			}
			if (item.name == "RemoveAds")
            {
             
                // Product id "1" must match the check in RemoveAdsCallBack, or a successful
                // purchase will not be recorded.
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable, "1", RemoveAdsCallBack);             

            }


            if (item.name == "SETTINGSPage") 
            {
                Debug.Log("setting button pressed");
                _screenManager.LoadScreen("SettingScreen"); 
            }
            if (item.name == "Garage") 
            {
              _screenManager.LoadScreen("GarageScreen");
                // The garage screen loads first, then its subscreen manager prefab is instantiated
                // as a separate object.
                Instantiate(GarageSubscreenmanager);
            }
            if (item.name == "HiScore")
            {
                _screenManager.LoadScreen("HighScoreDisplayScreen");
            }
            if (item.name == "Missions")
            {
                _screenManager.LoadScreen("MissionScreen");
            }
            if (item.name.Equals("GoogleSignInButton"))
            {
                // Sign-in and sign-out both report to ExternalCallBack, which refreshes the button
                // pair whatever the result was.
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.SignIn, string.Empty, ExternalCallBack);

            }
            if (item.name.Equals("GoogleSignOutButton"))
            {
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.SignOut, string.Empty, ExternalCallBack);

            }
            if (item.name == "JustLootSignButton")
            {
            }
        }
    }




    /// <summary>
    /// Acts only on a "true" result for the InAppNonConsumable request with product "1". Any other
    /// type, product or result leaves the preference and the buttons unchanged.
    /// </summary>
    private void RemoveAdsCallBack(eEXTERNAL_REQ_TYPE eRequestType, string strRequestedData, string result)
    {
        if (result == "true")
        {
            switch (eRequestType)
            {

                case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
                    {
                        if (strRequestedData.Equals("1")) 
                        {
                            // Storing the flag makes the purchase persist, so later calls to
                            // CustomStatus, including the one in Awake next launch, keep the
                            // button hidden in Free builds.
                            PlayerPrefs.SetInt("IsAdsRemoved",1);
                            // Re-running CustomStatus hides the button at once in a Free build
                            // because the preference now reads 1. In other builds the button's
                            // state does not change.
                            CustomStatus();
                            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "InAppPurchase_NonConsumable_OnRemoveAds", null);
                        }
                    }
                    break;
            }

           
        }

    }







    /// <summary>
    /// The response text is not read; any callback simply turns all buttons back on.
    /// </summary>
    void OnPlayerProfileCallBack(string pResponse)
    {


        EnableAllButtons();

    }

	// for googlesign
    public void GooglePlus(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
    {
       
        // Only a SignIn request with status "true" logs the id. A SignIn with any other status
        // does nothing, and any other request type prints the invalid-string message.
        if (reqType == eEXTERNAL_REQ_TYPE.SignIn)
        {
			if (receivedStatus == "true") 
			{
				Debug.Log ("sign in requestedId" + requestedId);
			}
        }
        else
        {
            print("Invalid String");
        }
    
    }

    public override void OnEntryAnimationCompleted()
    { 
    }

    /// <summary>
    /// All three arguments are ignored; the button pair is refreshed from IsUserSignedIn instead.
    /// </summary>
    void ExternalCallBack(eEXTERNAL_REQ_TYPE pType, string pdata, string pStatus)
    {
        UpdateSignInStatus();
    }

    private void UpdateSignInStatus()
    {
        Debug.Log("YES");
        // The external interface's signed-in flag decides the visibility, not the status string
        // returned with the request.
        if (ExternalInterfaceHandler.Instance.IsUserSignedIn)
        {
            mSignInBtn.SetActive(false);
            mSignOutBtn.SetActive(true);
        }
        else
        {
            mSignInBtn.SetActive(true);
            mSignOutBtn.SetActive(false);
            
        }        
    }

    /// <summary>
    /// Back on the home screen exits the app through the external interface rather than going to
    /// another screen.
    /// </summary>
    public override void OnBackButton()
    {
		Exit();
    }

    private void Exit()
    {

         ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit, string.Empty, null);

    }
}
