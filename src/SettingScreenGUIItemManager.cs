/*
 * Runs the settings screen, which has tutorial, sound, microphone opt-out, privacy policy and
 * sign-in controls. Awake syncs the tutorial indicator with the "TutorialChecKey" preference and
 * shows a top banner ad. OnExitAnimationCompleted hides the banner again. Start runs Init and lays
 * out the rows for the build type. It then registers the static instance and hides both sign-in
 * buttons, which only the GooglePlus callback shows again. Taps reach OnSelectedEvent only after
 * the base manager reports the Settled state. Microphone and sign-in requests go through
 * ExternalInterfaceHandler, and the replies return to MicCallback and GooglePlus.
 */
using System;
using UnityEngine;

public class SettingScreenGUIItemManager : GUIItemsManager
{
    /// <summary>
    /// Assigned in Start, so it is null until this screen's first frame.
    /// </summary>
    public static SettingScreenGUIItemManager instance;

    /// <summary>
    /// Shown while "TutorialChecKey" is 0 and hidden while it is 1. Awake sets it on entry, and the
    /// TutorialButton branch flips it on each tap.
    /// </summary>
    public GameObject TutorialOnTexture;

    public   GameObject optouton; 
    public   GameObject optoutoff;

    public   GameObject optoutbox;
    public   GameObject optouttext; 
    public   GameObject optoutmesg;

    public   GameObject PrivacyPolicy;

    public   GameObject soundon; 
    public   GameObject soundtext;
    public   GameObject soundrect;

    public   GameObject tutorialon; 
    public   GameObject tutorialtext; 
    public   GameObject tutorialrect;

    public   GameObject _SignIn;
    public   GameObject _SignOut;

    public GameObject _OptOnBtn;
    public GameObject OptOffBtn;
    
     
    
    private void Awake() 
    {


        // GetInt gives 0 for a missing key, so a fresh install shows the indicator. A stored value
        // other than 0 or 1 leaves it as set in the scene.
        if (PlayerPrefs.GetInt("TutorialChecKey") == 0)
        {

            if (TutorialOnTexture != null)
            {
                TutorialOnTexture.SetActive(true);
            }
           

        }
        else if (PlayerPrefs.GetInt("TutorialChecKey") == 1)
        {

            if (TutorialOnTexture != null)
            {

                TutorialOnTexture.SetActive(false);
            }
          
        }



       
        // This banner is hidden in OnExitAnimationCompleted once the screen's exit animation ends.
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);


      
     
    }
	private void Start()
    {
        Init();
        CustomStatus();

        // Set after Init and CustomStatus, so code reading instance finds the screen already laid
        // out.
        instance = this;

        // Both are hidden until a sign-in or sign-out reply reaches GooglePlus.
        _SignIn.SetActive(false);
        _SignOut.SetActive(false);

      

        
		     
    }
     /// <summary>
     /// Only FreeWithAlphonso builds keep the opt-out controls, showing the one button that matches
     /// the current microphone state. Every other build hides the opt-out controls and the privacy
     /// policy. It also sets the entry-animation end height of the tutorial row to 0.67 and the
     /// sound row to 0.55.
     /// </summary>
     private void CustomStatus()
    {
        
       
        if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.FreeWithAlphonso)
            {
                CheckMicStatus();
            }
        else
            {
                    optouton.gameObject.SetActive(false);
                    optoutoff.gameObject.SetActive(false);

                    optoutbox.gameObject.SetActive(false);
                    optouttext.gameObject.SetActive(false); 
                    optoutmesg.gameObject.SetActive(false);

                    tutorialon.GetComponent<MenuItemEntryAnim>()._EndPos.y = 0.67f;
                    tutorialrect.GetComponent<MenuItemEntryAnim>()._EndPos.y = 0.67f;
                    tutorialtext.GetComponent<MenuItemEntryAnim>()._EndPos.y = 0.67f;


                    soundon.GetComponent<MenuItemEntryAnim>()._EndPos.y = 0.55f;
                    soundrect.GetComponent<MenuItemEntryAnim>()._EndPos.y = 0.55f;
                    soundtext.GetComponent<MenuItemEntryAnim>()._EndPos.y = 0.55f;

                PrivacyPolicy.SetActive(false);
            }
        
    }
    void Update()
    {

       
        if ( Input.GetKeyUp(KeyCode.Escape))
        {

           


            // Reloading the current scene resets every screen, which leaves the settings screen.
            Application.LoadLevel(Application.loadedLevel);


        }
    }
    
    public override void OnSelectedEvent(GUIItem item)
    {
        
        // Ignores taps while the screen is still animating, or when no screen manager is attached.
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
        {
            if (item.name == "Play")
            {
                GamePlayHandler.instance.BG.SetActive(false);
                GamePlayHandler.instance.LoadGamePlayScreen();

                // This path reads the preference directly, whereas the main menu reads
                // TutorialManager.CheckTutorial. With a value of 1 it starts the countdown from 0
                // and builds the gameplay sub screen. Any other value runs the tutorial.
                if (PlayerPrefs.GetInt("TutorialChecKey") == 1)
                {
                    GamePlayHandler.instance._bCountDown = true;
                    GamePlayHandler.instance.CountValue = 0f;
                    GamePlayHandler.instance.GameplaySubScreenGenerator();
                }
                else
                {
                    TutorialManager.instance.InIt();
                    TutorialManager.instance.TutorialHandler();
                 
                } 
            }
            else if (item.name == "Menu")
            {
                Application.LoadLevel(Application.loadedLevel);


            }
            else if (item.name == "HiperLink")
            {
                Debug.Log("HyperLink....");
				Application.OpenURL ("https://privacy.example/privacy-policy");
            }  
            else if (item.name == "TutorialButton")
            {

           



                // Toggles the preference: 0 becomes 1 and hides the indicator, 1 becomes 0 and
                // shows it. CheckTutorialCondition runs after the write, so it sees the new value.
                if (PlayerPrefs.GetInt("TutorialChecKey") == 0)
                {

                    TutorialOnTexture.SetActive(false);

                    

                      PlayerPrefs.SetInt("TutorialChecKey", 1);
                      TutorialManager.instance.CheckTutorialCondition();

                   

                }


                else if (PlayerPrefs.GetInt("TutorialChecKey") == 1)
                {

                    TutorialOnTexture.SetActive(true);

                    PlayerPrefs.SetInt("TutorialChecKey", 0);

                    // Turning the tutorial back on also stores 1 under "TutorialTotalBoost".
                    PlayerPrefs.SetInt("TutorialTotalBoost", 1);
                    TutorialManager.instance.CheckTutorialCondition();

                
                }

            }


            // A new if chain starts here, so after a tutorial or navigation tap these name checks
            // still run. They match nothing because the names differ.
            if (item.name == "soundon")
            {
                SoundManager.instance.setSoundStatus = true;
                SoundManager.instance.BGMusicPlay();
            }


            else if (item.name == "soundoff")
            {
                SoundManager.instance.setSoundStatus = false;
            }

          

            if (item.name == "OptOn")
            {
                
                    // Requests "1" for OptOn and "0" for OptOff. Either reply goes to MicCallback.
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.MicStatus, "1", MicCallback);
                
               
            }
            else if (item.name == "OptOff")
            {


                
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.MicStatus, "0", MicCallback);
               

            }

            if (item.name == "SignIn")
            {
               

                // Sign-in and sign-out replies both go to GooglePlus, which tells them apart by
                // request type.
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.SignIn , string.Empty , GooglePlus);

            }
            else if (item.name == "SignOut")
            {
                Debug.Log("SIGNOUT");
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.SignOut, string.Empty , GooglePlus);
            }
           


           



        }

    }
    /// <summary>
    /// Ignores the reply's contents and re-reads IsMicOn, so the buttons follow whatever state
    /// ExternalInterfaceHandler reports.
    /// </summary>
    private void MicCallback(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
    {
        CheckMicStatus();
       

    }
    /// <summary>
    /// Only one button is ever visible: with the microphone on, only OptOff shows, and with it off,
    /// only OptOn.
    /// </summary>
    private void CheckMicStatus()
    {
       

       

        if (ExternalInterfaceHandler.Instance.IsMicOn)
        {


            _OptOnBtn.SetActive(false);
            OptOffBtn.SetActive(true);
           

        }

        else
        {



            _OptOnBtn.SetActive(true);
            OptOffBtn.SetActive(false);
           

        }
    }
     /// <summary>
     /// On a "true" reply to SignIn, the sign-out button shows. On a "true" reply to SignOut, the
     /// sign-in button shows. Any other status leaves both buttons as they are, and other request
     /// types are logged.
     /// </summary>
     public void GooglePlus( eEXTERNAL_REQ_TYPE reqType , string requestedId , string receivedStatus )
     {
         switch (reqType)
         {
             case eEXTERNAL_REQ_TYPE.SignIn:
                 if (receivedStatus == "true")
                 {
                     Debug.Log("sign in requestedId" + requestedId);
                     
                     _SignIn.SetActive(false);
                     _SignOut.SetActive(true);
                 }
                 break;
             case eEXTERNAL_REQ_TYPE.SignOut:
                 if (receivedStatus == "true")
                 {
                     Debug.Log("sign out requestedId" + requestedId);
                     _SignOut.SetActive(false);
                     _SignIn.SetActive(true);
                 }

                 break;

             default:
                 print("Invalid String");    
                 break;
         }
             

      
         
       
     }
    public override void OnExitAnimationCompleted()
    {


        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
       

    }

   
 

}
