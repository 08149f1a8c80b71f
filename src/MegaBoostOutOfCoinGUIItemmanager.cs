/*
 * Picks which out-of-coins choices to show for the build type, then turns taps and the back button
 * into either a shop visit or a resumed run. Builds without a coin shop hide Yes, No and the shop
 * item, so in those builds only a backdrop tap or the back button closes the prompt.
 */
using UnityEngine;

/// <summary>
/// Out-of-coins prompt; "Yes" goes to the shop and "No", back, or tapping the backdrop resumes the
/// run, turning the head-start countdown's input back on.
/// </summary>
public class MegaBoostOutOfCoinGUIItemmanager : GUIItemsManager 
{
  
    public GameObject gotoshop;
    public GameObject yes;
    public GameObject no;
    // Use this for initialization
    void Start()
    {
        Init();
        // CustomStatus runs after Init, so the build-specific hiding is applied on top of whatever
        // Init sets up.
        CustomStatus();
    }
    /// <summary>
    /// Custom, CustomWithQuit and FreeWithOutIAP hide the shop, Yes and No objects. Free, Premium
    /// and CustomWithIAP leave them as the scene has them.
    /// </summary>
    private void CustomStatus()
    {
        switch (ExternalInterfaceHandler.Instance.BuildType)
        {
            case eEXTERNAL_Build_Type.Free:
                {


                }
                break;
            case eEXTERNAL_Build_Type.Premium:
                {

                }
                break;
            case eEXTERNAL_Build_Type.Custom:
                {
                    this.gotoshop.gameObject.SetActive(false);
                    this.yes.gameObject.SetActive(false);
                    this.no.gameObject.SetActive(false);

                }
                break;
            case eEXTERNAL_Build_Type.CustomWithQuit:
                {
                    this.gotoshop.gameObject.SetActive(false);
                    this.yes.gameObject.SetActive(false);
                    this.no.gameObject.SetActive(false);
                }
                break;
            case eEXTERNAL_Build_Type.CustomWithIAP:
                {

                }
                break;
            case eEXTERNAL_Build_Type.FreeWithOutIAP:
                {
                    this.gotoshop.gameObject.SetActive(false);
                    this.yes.gameObject.SetActive(false);
                    this.no.gameObject.SetActive(false);
                }
                break;
        }
    }
    public override void OnSelectedEvent(GUIItem item)
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
        {
          if (item.name == "Yes")
            {
                // If the gameplay subscreen exists, its subscreen manager is closed before the
                // game is reset and the shop is loaded.
                if (GameObject.Find("GamePlaySubscreen(Clone)") != null)
                {
                    GameObject.Find("GameplaySubscreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
                }
                
				// GameReset runs before the shop screen loads, so the interrupted run is not
				// resumed after shopping.
				GamePlayHandler.instance.GameReset();
                _screenManager.LoadScreen("ShopPageScreen");
              
                
            }
            if (item.name == "No")
            {
                // Resuming takes the same steps here, on the backdrop tap and in OnBackButton:
                // unpause the bike, mark the game started and resumed, reload the gameplay screen,
                // then re-enable input on the gameplay subscreen manager if it exists. A change to
                // one copy needs the same change in the other two.
                GamePlayHandler.instance.BikeMovePause = false; 
                GamePlayHandler.instance._IsgameStart = true;
                GamePlayHandler.instance._IsResume = true;
                GamePlayHandler.instance.LoadGamePlayScreen();
                if (GameObject.Find("GameplaySubscreenManager(Clone)") != null)
                    GameObject.Find("GameplaySubscreenManager(Clone)").GetComponent<ScreenManager>().EnableInput();
            }
		
			// A backdrop tap counts only in the three builds that hide Yes and No. In Free,
			// Premium and CustomWithIAP builds, tapping it does nothing.
			if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Custom 
				|| ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithQuit
			    || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.FreeWithOutIAP)
			{
				if (item.name == "OutOFCoinTransparent")
				{
					GamePlayHandler.instance.BikeMovePause = false; 
					GamePlayHandler.instance._IsgameStart = true;
					GamePlayHandler.instance._IsResume = true;
					GamePlayHandler.instance.LoadGamePlayScreen();
					if (GameObject.Find("GameplaySubscreenManager(Clone)") != null)
						GameObject.Find("GameplaySubscreenManager(Clone)").GetComponent<ScreenManager>().EnableInput();
				}
			}


        }
    }
   /// <summary>
   /// The back button always resumes the run, whatever the build type.
   /// </summary>
   public override void OnBackButton()
    {
        GamePlayHandler.instance.BikeMovePause = false;
        GamePlayHandler.instance._IsgameStart = true;
        GamePlayHandler.instance._IsResume = true;
        GamePlayHandler.instance.LoadGamePlayScreen();
        if (GameObject.Find("GameplaySubscreenManager(Clone)") != null)
            GameObject.Find("GameplaySubscreenManager(Clone)").GetComponent<ScreenManager>().EnableInput();
    }
}
