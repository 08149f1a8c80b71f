/*
 * Drives the gameplay screen's GUI. On Start it hides banner ads, turns off background full-screen
 * ads, caches the gameplay subscreen's ScreenManager and hides the reward button. The back button
 * and the "Pause" item both pause the game and bike, close that subscreen if found, then load
 * PauseScreen. The entry animation starts the game and keeps the device awake until the exit
 * animation restores the system setting.
 */
using UnityEngine;
using UnityEngine.UI ;

public class GamePlayScreenGUIItemManager : GUIItemsManager
{
	private bool mbIsRemoved ;

	public GameObject _PauseButton ;


	ScreenManager mGameplayScreenManager = null;
	
	void Start()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads,string.Empty,null);
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;

		// Found by its instantiated clone name; if absent, the field stays null and pausing skips
		// closing it.
		GameObject gameplaySubscreen = GameObject.Find("GameplaySubscreenManager(Clone)");
		if(gameplaySubscreen != null)
		{
			mGameplayScreenManager = gameplaySubscreen.GetComponent<ScreenManager>();
		}

		Init() ;


		RewardMobHandler.mInstance.HideRewardMobButton ();

	}
	
	public override void OnBackButton()
	{
		
		GamePlayHandler.instance._IsPause = true ;
		
		GamePlayHandler.instance.BikeMovePause = true ;
		
		if(mGameplayScreenManager != null)
		{
			mGameplayScreenManager.closeScreenManager();
		}
		
		_screenManager.LoadScreen( "PauseScreen" ) ;
	}
	
	public override void OnSelectedEvent( GUIItem item )
	{	
		// Ignores taps until the manager has settled.
		if( meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null )
		{	
			if( item.name == "Pause" )
			{
				
				GamePlayHandler.instance._IsPause = true ;
				
				GamePlayHandler.instance.BikeMovePause = true ;

				if(mGameplayScreenManager != null)
				{
					mGameplayScreenManager.closeScreenManager();
				}
				
				_screenManager.LoadScreen( "PauseScreen" ) ;
			}
			
		}


	}
	
	public override void OnEntryAnimationCompleted()
	{

		gamestart();

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	public override void OnExitAnimationCompleted()
	{


		Screen.sleepTimeout = SleepTimeout.SystemSetting;
	}

	private void gamestart()
	{
		GamePlayHandler.instance.ISGameStart ();
		
		SoundManager.instance.NorMalBikeRun ();
		
		SoundManager.instance.BGSoundPlay ();
		
		
		SoundManager.instance.BGMusicPlayStop ();
	}

	
}
