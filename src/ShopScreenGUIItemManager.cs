/*
 * Runs the coin shop screen. It is used both as the standalone shop and as the shop opened from
 * the resurrect flow. Start stores the object's name before Init, and OnBackButton uses that name
 * to choose where back leads. Taps, handled only in the Settled state, start play, navigate,
 * request a rewarded video, or send one of four consumable purchase ids. Replies to purchases and
 * videos go to GamePlayHandler.instance.
 */
using System;
using UnityEngine;

public class ShopScreenGUIItemManager : GUIItemsManager
{
    /// <summary>
    /// Holds the scene object's name, which includes the "(Clone)" suffix Unity appends to
    /// instantiated prefabs. OnBackButton compares against that suffixed form.
    /// </summary>
    private string mstrScreenName;
    private void Start()
    {
        mstrScreenName=gameObject.name;
        Init();
    }
    public override void OnSelectedEvent(GUIItem item)
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
        {
            if (item.name == "Play")
            {
                GamePlayHandler.instance.BG.SetActive(false);

                GamePlayHandler.instance.LoadGamePlayScreen();
               
                // With CheckTutorial at 1 the countdown starts from 0 and the gameplay sub screen
                // is built. Any other value runs the tutorial.
                if (TutorialManager.instance.CheckTutorial == 1)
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
            else if (item.name == "Back")
            {

                Application.LoadLevel(Application.loadedLevel);
            }
            else if (item.name == "MenuBackButton")
            {
                GamePlayHandler.instance.BG.SetActive(false);

                // The tutorial manager clone is closed only while "TutorialChecKey" is 0 and such
                // an object exists in the scene. GameReset and the menu load run in either case.
                if (PlayerPrefs.GetInt("TutorialChecKey") == 0 && GameObject.Find("GameplayTutorialManager(Clone)")!=null)
                {


                    
                    GameObject.Find("GameplayTutorialManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
                }

                GamePlayHandler.instance.GameReset();

                _screenManager.LoadScreen("MainMenuScreen");
            }
            else if (item.name == "ResurrectBackButton")
            {
                _screenManager.LoadScreen("ResurrectScreen");
            }
            else if (item.name == "WatchVideoButton")
            {
                Debug.Log(item.name);
                
                // The data argument is a single space. The result is delivered to
                // GamePlayHandler.instance.ShowVideoAds.
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Video_Ads, " ", GamePlayHandler.instance.ShowVideoAds);
            }

            else if (item.name == "Purchase1Button")
            {
                
                // The four purchase buttons differ only in the product id they send, "1" to "4".
                // Each reply goes to GamePlayHandler.instance.Receiver.
                ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.InAppConsumable,"1",GamePlayHandler.instance.Receiver );
                
            }
            else if (item.name == "Purchase2Button")
            {


                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"2" , GamePlayHandler.instance.Receiver);
                
            }
            else if (item.name == "Purchase3Button")
            {


                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"3" , GamePlayHandler.instance.Receiver);
               
            }
            else if (item.name == "Purchase4Button")
            {


                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "4", GamePlayHandler.instance.Receiver);
               
            }
           
          
        }
    }
    /// <summary>
    /// Back from the resurrect variant returns to ResurrectScreen. Back from the plain shop reloads
    /// the scene. An object with any other name ignores the back button.
    /// </summary>
    public override void OnBackButton()
    {

        if (mstrScreenName.Equals("ShopPageResurrectScreen(Clone)"))
        {
            _screenManager.LoadScreen("ResurrectScreen");
        }
        else if (mstrScreenName.Equals("ShopPageScreen(Clone)"))
        {
            Application.LoadLevel(Application.loadedLevel);
        }
    }
    

}
