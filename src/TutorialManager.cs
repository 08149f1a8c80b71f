/*
 * Runs the first-ride tutorial as a chain of screens shown by a spawned
 * "GameplayTutorialManager(Clone)" ScreenManager. CheckTutorial mirrors the stored
 * "TutorialChecKey" flag. While it is 0 and a ride is running, TutorialHandler shows the screen
 * for the first unfinished step. Some steps are marked finished from outside, as CoinsScore does
 * for step 5, and Update marks the timed steps after two seconds and calls TutorialHandler again.
 * When all eight steps are done, the screen closes and the flag is stored as 1, which stops the
 * tutorial for later rides.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour {

	public static TutorialManager instance;
	
	public bool _AnimationCompleted=false;
	
	public GameObject TutorialCar;
	
	public bool Tutorial1Finished = false;
	public bool Tutorial2Finished = false;
	public bool Tutorial3Finished = false;
	public bool Tutorial4Finished = false;
	public bool Tutorial5Finished = false;
	public bool Tutorial6Finished = false;
	public bool Tutorial7Finished = false;
	public bool Tutorial8Finished = false;
	public bool TutorialFinished = false;
	
	public GameObject TutorialScreen;
	public GameObject player;
	public bool TutorialCompletionCheck = false;
	
	public float LoadingTime = 0f;
	
	public bool Loading = false;
	public bool Loading1 = false;
	public bool Loading3 = false;
	public bool Loading4 = false;
	public bool Loading2 = false;

	public int CheckTutorial;
	
	void Awake()
	{
	   // Loads the flag early so other scripts can read CheckTutorial; Start loads it again, which
	   // also clears the step state.
	   CheckTutorialCondition();
	}

	// Use this for initialization
	void Start () {
		player = GameObject.Find("Player");
		// Without a Player object, the static instance stays unset and the rest of Start is
		// skipped.
		if(player==null){return;}
		instance = this;
		CheckTutorialCondition();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(CheckTutorial==0&&GamePlayHandler.instance._IsgameStart){
			// During step 5 a tutorial car is spawned 67 units ahead of the player along z
			// whenever none exists, so one is present until step 5 finishes.
			if(Tutorial4Finished && GamePlayHandler.instance._IsgameStart && Tutorial5Finished==false && GameObject.Find("TutorialCar(Clone)")==null)
			{
				
				Vector3 SpawnVehiclePos = new Vector3(0, 0, player.transform.position.z+67);
				Instantiate(TutorialCar,SpawnVehiclePos,TutorialCar.transform.rotation);
				}
			// Each Loading flag is a two-second timer for one step: Loading finishes step 2,
			// Loading1 step 4, Loading2 step 6, Loading3 step 7 and Loading4 step 8. They can
			// share LoadingTime because each TutorialHandler call starts at most one of them.
			if( Loading)
			{
				LoadingTime = LoadingTime + Time.deltaTime;
				if(LoadingTime>2)
				{
					Tutorial2Finished = true;
					LoadingTime = 0;
					Loading = false;
					TutorialHandler();
				}
			}
			if( Loading1)
			{
				LoadingTime = LoadingTime + Time.deltaTime;
				if(LoadingTime>2)
				{
					Tutorial4Finished = true;
					LoadingTime = 0;
					Loading1 = false;
					TutorialHandler();
				}
			}
			if( Loading2)
			{
				LoadingTime = LoadingTime + Time.deltaTime;
				if(LoadingTime>2)
				{
					Tutorial6Finished = true;
					LoadingTime = 0;
					Loading2 = false;
					TutorialHandler();
				}
			}
			if( Loading3)
			{
				LoadingTime = LoadingTime + Time.deltaTime;
				if(LoadingTime>2)
				{
					Tutorial7Finished = true;
					LoadingTime = 0;
					Loading3 = false;
					TutorialHandler();
				}
			}
			if( Loading4)
			{
				LoadingTime = LoadingTime + Time.deltaTime;
				if(LoadingTime>2)
				{
					Tutorial8Finished = true;
					LoadingTime = 0;
					Loading4 = false;
					TutorialHandler();
				}
			}
	  }
	}
	
	
	
	/// <summary>
	/// Each branch requires every earlier step finished and its own step unfinished, so a call acts
	/// only on the first unfinished step. Step 1 spawns the tutorial screen prefab if none exists,
	/// and steps 3 and 5 show a screen and wait for outside code. The method does nothing once
	/// CheckTutorial is not 0.
	/// </summary>
	public void TutorialHandler()
	{
		if(CheckTutorial==0){
		if(Tutorial1Finished==false && GameObject.Find("GameplayTutorialManager(Clone)")==null)
		{
			TutorialManagerGenerator();
			
		}
		if(Tutorial1Finished==true && Tutorial2Finished==false && GameObject.Find("GameplayTutorialManager(Clone)")!=null)
		{
			GameObject.Find("GameplayTutorialManager(Clone)").GetComponent<ScreenManager>().LoadScreen("TutorialAwesomScreen");
			Loading = true;
			
		}
		if(Tutorial1Finished==true && Tutorial2Finished==true && Tutorial3Finished == false && GameObject.Find("GameplayTutorialManager(Clone)")!=null)
		{
			GameObject.Find("GameplayTutorialManager(Clone)").GetComponent<ScreenManager>().LoadScreen("TutorialTapToBoostScreen");
		}
		if(Tutorial1Finished==true && Tutorial2Finished==true && Tutorial3Finished == true && Tutorial4Finished==false && GameObject.Find("GameplayTutorialManager(Clone)")!=null)
		{
			GameObject.Find("GameplayTutorialManager(Clone)").GetComponent<ScreenManager>().LoadScreen("TutorialGoodRideScreen");
			Loading1 = true;
			
		}
		if(Tutorial1Finished==true && Tutorial2Finished==true && Tutorial3Finished == true && Tutorial4Finished==true && Tutorial5Finished==false && GameObject.Find("GameplayTutorialManager(Clone)")!=null)
		{
			GameObject.Find("GameplayTutorialManager(Clone)").GetComponent<ScreenManager>().LoadScreen("CollectMoneyScreen");
		}
		if(Tutorial1Finished==true && Tutorial2Finished==true && Tutorial3Finished == true && Tutorial4Finished==true && Tutorial5Finished==true && Tutorial6Finished==false && GameObject.Find("GameplayTutorialManager(Clone)")!=null)
		{
			GameObject.Find("GameplayTutorialManager(Clone)").GetComponent<ScreenManager>().LoadScreen("TutorialMoneyCollectedScreen");
			Loading2 = true;
		}
		if(Tutorial1Finished==true && Tutorial2Finished==true && Tutorial3Finished == true && Tutorial4Finished==true && Tutorial5Finished==true && Tutorial6Finished==true && Tutorial7Finished==false && GameObject.Find("GameplayTutorialManager(Clone)")!=null)
		{
			GameObject.Find("GameplayTutorialManager(Clone)").GetComponent<ScreenManager>().LoadScreen("CompleteMissionToGetHighScoreScreen");
			Loading3 = true;
		}
		if(Tutorial1Finished==true && Tutorial2Finished==true && Tutorial3Finished == true && Tutorial4Finished==true && Tutorial5Finished==true && Tutorial6Finished==true && Tutorial7Finished==true && Tutorial8Finished==false && GameObject.Find("GameplayTutorialManager(Clone)")!=null)
		{
			GameObject.Find("GameplayTutorialManager(Clone)").GetComponent<ScreenManager>().LoadScreen("YouAreReadyTutorialScreen");
			Loading4 = true;
		}
		
		if(Tutorial1Finished==true && Tutorial2Finished==true && Tutorial3Finished == true && Tutorial4Finished==true && Tutorial5Finished==true && Tutorial6Finished==true && Tutorial7Finished==true && Tutorial8Finished==true && TutorialFinished==false && GameObject.Find("GameplayTutorialManager(Clone)")!=null)
		{
			GameObject.Find("GameplayTutorialManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
			// ScoreHandler counts distance only when CheckTutorial is 1. Moving its sample origin
			// to where the player is now keeps the distance covered during the tutorial out of the
			// score.
			ScoreHandler._instance.mVPlayerStartPos = ScoreHandler._instance._Player.transform.position;
			PlayerPrefs.SetInt("TutorialChecKey",1);
			// Loads the stored 1 into CheckTutorial, which stops Update and TutorialHandler from
			// acting, and clears the step flags.
			CheckTutorialCondition();
			
		}
		}
	}
	
	public void TutorialManagerGenerator()
	{
		Instantiate(TutorialScreen);
	}
	
	/// <summary>
	/// Clears the step flags and timers; CheckTutorial keeps its value.
	/// </summary>
	public void InIt()
	{
		ResetTutorial();

	}
	
	void ResetTutorial()
	{
		Tutorial1Finished = false;
		Tutorial2Finished = false;
		Tutorial3Finished = false;
		Tutorial4Finished = false;
		Tutorial5Finished = false;
		Tutorial6Finished = false;
		Tutorial7Finished = false;
		Tutorial8Finished = false;
		TutorialFinished = false;
		_AnimationCompleted=false;
		Loading = false;
		Loading1 = false;
		Loading2 = false;
		Loading3 = false;
		Loading4 = false;
		LoadingTime=0f;
	}
	
	public void CheckTutorialCondition()
	{
		// A missing key reads as 0, so the tutorial runs until the flag has been stored as 1.
		// Because this also clears all step state, calling it partway through restarts the
		// tutorial.
		CheckTutorial = PlayerPrefs.GetInt("TutorialChecKey");
		ResetTutorial();
		
	}
	
	
}
