/*
 * Drives the pause menu. Start runs Init and switches background full-screen ads on; a full-screen
 * ad is requested when the entry animation finishes, and the banner is hidden on exit. "Play"
 * restarts gameplay, with a countdown once the tutorial flag is 1 and through the tutorial
 * otherwise. "Resume" returns to the game screen and raises _IsResume, while "Menu" and the back
 * button both reload the current scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class PauseScreenGUIItemsManager : GUIItemsManager
{
	
	private bool mbIsAdEnable;
	private bool mbCrossPromotion;

	void Start()
	{
		Init();

		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
	}

	public override void OnSelectedEvent(GUIItem item)
	{
				if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null) {
						// While this flag is true, every selection is ignored.
						if (mbCrossPromotion) {
								return;
						}

						if (item.name == "Play") {
							GamePlayHandler.instance.BG.SetActive(false);
							GamePlayHandler.instance.LoadGamePlayScreen();
						// A "TutorialChecKey" value of 1 means the tutorial is done, so the
						// countdown is reset to 0 before GameplaySubScreenGenerator is called.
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
						ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "GamePlay_GameStart_PauseRetry", null);
				  } else if (item.name == "Menu") {
							CrossPromotionMenu ();
				  } else if (item.name == "Resume") {
							GamePlayHandler.instance.LoadGamePlayScreen ();
							GamePlayHandler.instance._IsResume = true;
				  }
		}
	}

	private void CrossPromotionMenu()
	{
		mbIsAdEnable = true;
		// The tutorial manager's clone is closed before the reload, but only when the tutorial is
		// still pending (flag 0) and that clone exists.
		if (PlayerPrefs.GetInt ("TutorialChecKey") == 0 && GameObject.Find ("GameplayTutorialManager(Clone)") != null) {
			GameObject.Find ("GameplayTutorialManager(Clone)").GetComponent<ScreenManager> ().closeScreenManager ();
		}
		// The menu is reached by reloading the loaded scene, which resets all scene state.
		Application.LoadLevel (Application.loadedLevel);

  	}

	public override void OnEntryAnimationCompleted()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "2", null); 
	}

	public override void OnExitAnimationCompleted()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null); 

		if(mbIsAdEnable)
		{

		}
	}
	
	public override void OnBackButton()
	{
		Application.LoadLevel (Application.loadedLevel);
	}
}
