/*
 * Drives the main menu. Awake runs Init, turns on background full-screen ads, shows or hides
 * buttons for the build type, and shows the reward button. Start marks the session as a new game,
 * starts music, logs the screen view and may open the daily bonus dialog. Button taps arrive in
 * OnSelectedEvent, which matches the tapped object's name. Most branches load another screen
 * through the "GUIHandler" object's ScreenManager and then hide GamePlayHandler's main menu
 * canvas. Buying ad removal goes out through ExternalInterfaceHandler, and the reply comes back to
 * RemoveAdsCallBack. That method records the purchase in PlayerPrefs and reruns the same button
 * layout.
 */
using System;
using UnityEngine;

public class MainMenuHandler : GUIItemsManager
{

    /// <summary>
    /// Prefab instantiated next to the garage screen whenever the "Garrage" button is tapped.
    /// </summary>
    public   GameObject GarageSubscreenmanager;
    /// <summary>
    /// Prefab instantiated in Start when the daily bonus check passes.
    /// </summary>
    public   GameObject DailyBonusSubScreenManager;


    public   GameObject _ReturnToMenu;

    [SerializeField]
    private GameObject _RemoveAds;

    [SerializeField]
    private GUIItemImage mSignInImage;

    [SerializeField]
    private Texture2D[] mSignInImages;

    [SerializeField]
    private GameObject mSignInBtn;

    [SerializeField]
    private GameObject mSignOutBtn;

    [SerializeField]
    private GameObject Achievement;

    [SerializeField]
    private GameObject CoinShop;

    [SerializeField]
    private GameObject misson;

    [SerializeField]
    private GameObject Garage;



    /// <summary>
    /// Index of sign-in textures, with sign-in and sign-out buttons that only CustomWithIAP builds
    /// touch (by hiding the sign-in button).
    /// </summary>
    private bool mbCrossPromotion;

    private static int counter = 0;
    
    private void Awake()
    {
       
        Init();

        // Set before CustomStatus and the reward button, so the ad mode is in place while the menu
        // is built.
        ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;

      

        CustomStatus();
        RewardMobHandler.mInstance.ShowRewardMobButton();
    }

 	
	private void Start()
    {
        GamePlayHandler.instance.GameType = eGameType.NewGame;
        SoundManager.instance.BGMusicPlay();

        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen, "HomeScreen",null);

        // The daily bonus dialog opens over the menu whenever the check finds it due.
        if (DailyBonusHandler.instance.DailyBonusCheckStatus())
        {
            Instantiate(DailyBonusSubScreenManager);
        }


    }
    
    private void Update()
    {
        // Back is handled only while the main menu canvas is visible. That way Escape on a screen
        // opened from here does not quit the application.
        if (Input.GetKeyDown(KeyCode.Escape) && GamePlayHandler.instance._MainMenuCanvas.activeSelf==true)
        {
            

            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit, string.Empty , null);

        }
    }
    /// <summary>
    /// Sets button visibility for the build type reported by ExternalInterfaceHandler. Build types
    /// without a case leave every button as it is in the scene. RemoveAdsCallBack also calls it
    /// after a purchase.
    /// </summary>
    private void CustomStatus()
    {
        switch (ExternalInterfaceHandler.Instance.BuildType)
        {

            case eEXTERNAL_Build_Type.Free:

                // GetInt returns 0 when the key has never been written, so a fresh install shows
                // the remove-ads button. Only a stored 1, written by RemoveAdsCallBack, hides it.
                if (PlayerPrefs.GetInt("IsAdsRemoved") == 1)
                {
                    _RemoveAds.gameObject.SetActive(false);
                }
                else
                {
                    _RemoveAds.gameObject.SetActive(true);
                }
                

                break;

            case eEXTERNAL_Build_Type.Premium:

                _RemoveAds.gameObject.SetActive(false);
                break;

            // Custom and CustomWithQuit get the same layout: no remove-ads button, achievements
            // shown, coin shop hidden.
            case eEXTERNAL_Build_Type.Custom:

                _RemoveAds.gameObject.SetActive(false);


                Achievement.gameObject.SetActive(true);
                CoinShop.gameObject.SetActive(false);
                
                
                break;

            case eEXTERNAL_Build_Type.CustomWithQuit:

                _RemoveAds.gameObject.SetActive(false);
             


                Achievement.gameObject.SetActive(true);
                CoinShop.gameObject.SetActive(false);
               
                

                break;

            case eEXTERNAL_Build_Type.CustomWithIAP:

                mSignInBtn.gameObject.SetActive(false);

                
                
                break;

            case eEXTERNAL_Build_Type.FreeWithOutIAP:


                CoinShop.gameObject.SetActive(false);
                break;
        }

    }
    /// <summary>
    /// Called with the tapped object rather than a GUIItem. Each check is a separate if, not an
    /// else-if, but the names differ, so one tap runs at most one branch. An unmatched name does
    /// nothing.
    /// </summary>
    public void OnSelectedEvent(GameObject item)
    {

        if (item.name == "Play")
        {

          

            // Boosts are initialised before the gameplay screen loads.
            BoostController._instance.InIt();

            GamePlayHandler.instance.LoadGamePlayScreen();
            // A CheckTutorial value of 1 goes straight to the game-start sub screen. Any other
            // value runs the tutorial first. In both cases the analytics event is sent and the
            // menu canvas is hidden afterwards.
            if (TutorialManager.instance.CheckTutorial == 1)
            {
                GamePlayHandler.instance.ISgameStartSubScreenGenerator();
            }
            else
            {
                TutorialManager.instance.InIt();
                TutorialManager.instance.TutorialHandler();
            }
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent,"GamePlay_GameStart_Play",null);
            GamePlayHandler.instance._MainMenuCanvas.SetActive(false);

        }
        if (item.name == "CoinShop")
        {

           

            GameObject.Find("GUIHandler").GetComponent<ScreenManager>().LoadScreen("ShopPageScreen");
            
            GamePlayHandler.instance._MainMenuCanvas.SetActive(false);
            
        }
        if (item.name == "ReturnToMenu")
        {


            // The quit request goes through ExternalInterfaceHandler, the same route the Escape
            // key uses in Update.
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit, string.Empty, null);

        }

        if (item.name == "removeads")
        {

        

            // Product id "1" is what RemoveAdsCallBack checks for when the reply arrives.
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable, "1", RemoveAdsCallBack);

        }

        if (item.name == "Settings")
        {
            Debug.Log("setting button pressed");
            GameObject.Find("GUIHandler").GetComponent<ScreenManager>().LoadScreen("SettingScreen");
            GamePlayHandler.instance._MainMenuCanvas.SetActive(false);

        }

         if (item.name == "Garrage")
         {
             
             GameObject.Find("GUIHandler").GetComponent<ScreenManager>().LoadScreen("GarageScreen");
             Instantiate(GarageSubscreenmanager);
             GamePlayHandler.instance._MainMenuCanvas.SetActive(false);
         }
         if (item.name == "HighScore")
         {
             
             GameObject.Find("GUIHandler").GetComponent<ScreenManager>().LoadScreen("HighScoreDisplayScreen");
             GamePlayHandler.instance._MainMenuCanvas.SetActive(false);
         }
          if (item.name == "Mission")
         {
             
             GameObject.Find("GUIHandler").GetComponent<ScreenManager>().LoadScreen("MissionScreen");
             GamePlayHandler.instance._MainMenuCanvas.SetActive(false);
         }

       
       
    }
     /// <summary>
     /// Acts only when all three checks pass: result "true", request type InAppNonConsumable, and
     /// requested id "1". Any other reply is ignored, and no preference or layout changes.
     /// </summary>
     private void RemoveAdsCallBack(eEXTERNAL_REQ_TYPE eRequestType, string strRequestedData , string result)
     {


         if (result == "true")
         {
             if (eRequestType == eEXTERNAL_REQ_TYPE.InAppNonConsumable)
             {
               if(strRequestedData.Equals( "1"))
             {

                 // The stored flag makes the purchase persist. The next Awake reads it in
                 // CustomStatus and keeps the button hidden.
                 PlayerPrefs.SetInt("IsAdsRemoved", 1);


                 // Reapplies the layout right away. In a Free build this now hides the remove-ads
                 // button. Other build types had already hidden it.
                 CustomStatus();



                 ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "InAppPurchase_NonConsumable_OnRemoveAds", null);
             }
                 
             }
         }

     }
    private void OnPlayerProfileCallBack(string pResponse)
    {

        

    }
    
}
