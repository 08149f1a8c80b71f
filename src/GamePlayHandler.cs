/*
 * Runs a ride's lifecycle through flag fields that other scripts set and Update handles: the start
 * countdown, pause, resume, restart and game over. At game over it either revives the player or
 * ends the run through GameOverResetCondition, which checks missions, stores attempts and boost,
 * and shows the game-over screen. A revive happens on the tutorial path or while fewer than three
 * resurrections are used. Mission progress lives in the PlayerPrefs keys MissionTask1 to
 * MissionTask3: MissionCheckStatus writes them and MissionCompletionCheckStatus reads them. It
 * also credits coins from purchase and rewarded-video callbacks, and finds scene objects through
 * their "(Clone)" names.
 */
using UnityEngine;
using System.Collections;
public class GamePlayHandler : MonoBehaviour {
	public GameObject BG,GameplaySubScreen,MissionCompleteScreenManager;
	public eGameType GameType;
	public bool Tutorial1Finished,_bCountDown,BoosterLoaded;
	public float CountValue,_ISboostUsed;
	/// <summary>
	/// _IsPause, _IsResume and _ISRestart are one-frame requests: Update handles each one and
	/// clears it. _IsgameOver is cleared at the end of GameOver.
	/// </summary>
	public bool _IsgameStart,_IsgameOver,_IsPause,_IsResume,_ISRestart,oncedestroy,_bCrashedByetruck,_bGirlCaught,_bMission8Task1,_bIsPoliceActive,bIsBoostUsed,_bCrashWithBoost,_IsTutorialStop,_bCrossVehicleWithOutCoin,BikeMovePause,IsMissionCompleted,IsReviveRequested;
	public string _ScreenName=" ",PlayerName;
	public int _iAttempts,TotleCrassInGame,TotleDistenceTravelled,TotleMagnetCoinCollection,MagnetCoinCollection,CrossVehicleWithOutCoin;
	/// <summary>
	/// SingleRideCoinCount holds the coin count for mission 3; it stops updating once it reaches
	/// 250 and is zeroed when that mission completes.
	/// </summary>
	private int TotleScore,SingleRideCoinCount;
	/// <summary>
	/// miCrossVehicle does the same for mission 5, latching once the vehicle-pass count reaches 40.
	/// </summary>
	private int miCrossVehicle;
	/// <summary>
	/// Assigned in Start, not Awake, so no other script's Awake can use it.
	/// </summary>
	public static GamePlayHandler instance;
	public PlayerController PlayerControllerScriptvar;
	public ObstacleCreation ObstacleCreationScriptvar;
	public TrackLevelHandler TrackLevelHandlerScriptvar;
	public BoostController BoostControllerScriptVar;
	public CameraHandler CameraHandlerScriptvar;
	public CameraShakeManager CameraShakeManagerVar;
	public SurfaceMovement SurfaceMovementScriptvar;
	public ScreenManager ScreenManagervar;
	public PowerUpManager PowerUpManagervar;
	public Texture[] PurchaseStatus;

	//progressbar
	public GameObject progressbar;

	//ScoreGui
	public GameObject ScorePopUp;

	public GameObject player,_MainMenuCanvas;
	public ScoreHandler ScoreHandlervar;

	public GameObject rescurrectScreenObject;

	private void Awake()
	{
		DetectPlayerName ();
	}
	// Use this for initialization
	void Start () {
		instance = this;
		// GetInt returns 0 for a missing key, so only the first launch grants 3 boosts; the
		// FirstTimeBoost marker stops the grant from repeating.
		if(PlayerPrefs.GetInt("FirstTimeBoost") == 0){
			PlayerPrefs.SetInt("TotalBoost",3);
			PlayerPrefs.SetInt("FirstTimeBoost",1);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The countdown runs only while the tutorial flag equals 1. It adds scaled deltaTime, so
		// at 60 fps it closes the sub-screen after about 180 frames, and it freezes while
		// timeScale is 0.
		if(_IsgameStart && _bCountDown && TutorialManager.instance.CheckTutorial == 1){
			CountValue += Time.deltaTime;
			if(CountValue >= 3){
				if(GameObject.Find("GameplaySubscreenManager(Clone)") != null){
					GameObject.Find("GameplaySubscreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
					BoosterLoaded = false;
				}
				 // Cleared even if no sub-screen was found, so the countdown finishes only once.
				 _bCountDown = false;
			}
		}
		// Start and countdown state are cleared before GameOver runs, so a revive or restart
		// begins from CountValue 0.
		if(_IsgameOver){
			_IsgameStart = false;
			_bCountDown = false;
			CountValue = 0f;
			BoosterLoaded = false;
			GameOver();
		}
		if(_IsPause){
			SoundManager.instance.BikeStop();
			progressbar.SetActive(false);
			_bCountDown = false;
			// Find returns null when the wheel is absent, so both lookups are checked before the
			// rotation scripts are disabled.
			GameObject BackWheel = GameObject.Find("Back wheel");
			if(BackWheel != null){
				BackWheel.GetComponent<tyreRotation>().enabled = false;
			}

			GameObject frontWheel = GameObject.Find("Front wheel");
			if(frontWheel != null){
				frontWheel.GetComponent<tyreRotation>().enabled = false;
			}
			_IsgameStart = false;
			_IsPause = false;
		}
		if(_IsResume){
			IsReviveRequested = false;
			// The countdown restarts only if it was interrupted: CountValue below 3, countdown
			// off, tutorial flag 1 and BoosterLoaded still set. For example, a pause at CountValue
			// 1.2 continues counting from 1.2.
			if(CountValue < 3 && !_bCountDown && TutorialManager.instance.CheckTutorial == 1 && BoosterLoaded){
				_bCountDown = true;
				GameplaySubScreenGenerator();
			}
			// Unlike the pause branch, these lookups are not null-checked, so both wheels must
			// exist at resume.
			GameObject.Find("Back wheel").GetComponent<tyreRotation>().enabled = true;
			GameObject.Find("Front wheel").GetComponent<tyreRotation>().enabled = true;
			_IsResume = false;
		}
		if(_ISRestart){
			IsReviveRequested = false;
			GameReset();
			instance.LoadGamePlayScreen();
			// BoosterLoaded is cleared first so that GameplaySubScreenGenerator sets it again only
			// if it creates a new sub-screen.
			_bCountDown = true;
			CountValue = 0f;
			BoosterLoaded = false;
			GameplaySubScreenGenerator();
			_ISRestart= false;
		}
	}

	/// <summary>
	/// Ends the boost and closes the countdown sub-screen, then records mission progress before any
	/// revive or reset alters the ride's counters.
	/// </summary>
	void GameOver(){
		BoostController._instance.OnBoostDeactivate (); 
		if(GameObject.Find("GameplaySubscreenManager(Clone)") != null){
		GameObject.Find("GameplaySubscreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
		}
		MissionCheckStatus ();
		CameraShakeManagerVar._bShaking = false;
		CrossVehicleWithOutCoin = 0;
		_bCrossVehicleWithOutCoin = false;	

		// The stored index 3 is mission 4 in MissionCheckStatus, which reads this crash count.
		// That check has already run above, so this crash is first seen at the next game over.
		if(PlayerPrefs.GetInt("CurrentSelectedMission") == 3){
			TotleCrassInGame++;
		}

		// A tutorial flag of 0 always revives through wait. Otherwise a revive is offered for
		// ResurrectCount 0, 1 or 2; at 3 the run ends.
		if(TutorialManager.instance.CheckTutorial == 0){
			StartCoroutine (wait());
			PlayerControllerScriptvar.DestroySpeedPopUp();
		}
		else{
			PlayerControllerScriptvar.DestroySpeedPopUp();
			if (ScoreHandler._instance.ResurrectCount < 3) {
				IsReviveRequested = true;
				ScreenManagervar.LoadScreen("ResurrectScreen");
			}
			else {
				instance.GameOverResetCondition ();
			}
		}
		progressbar.SetActive(false);
		// With isFromDevice false, SaveData writes the float under "currentboost".
		SaveData ("currentboost", BoostControllerScriptVar._fcurrentBoost, false);
		_IsgameOver = false;
	}

	/// <summary>
	/// Leftover ride objects are destroyed before each subsystem re-initialises.
	/// </summary>
	public void GameReset(){
		oncedestroy = false;
			DestroyGamePlayObjectAfterGameOver();
		PlayerControllerScriptvar.InIt ();
		TrackLevelHandlerScriptvar.init();
		ObstacleCreationScriptvar.init();
		CameraHandlerScriptvar.init();
		SurfaceMovementScriptvar.init();
		ScoreHandlervar.Init ();
		CameraShakeManagerVar.init();
		PowerUpManagervar.InIt();		
		BikeMovePause = false;
	}


	public void DetectPlayerName()
	{
		// A default name is stored only when none exists. If a name is already stored, PlayerName
		// is not loaded from it here.
		if (PlayerPrefs.GetString ("DevicePlayerName") == string.Empty) {
			
			PlayerName = "Player";
			PlayerPrefs.SetString ("DevicePlayerName", PlayerName);
			

		}
		

	}
	/// <summary>
	/// The final end of a run. It checks mission completion, re-inits the boost, persists the
	/// attempt count, hands coins, high score and distance to ScoreHandler, then shows the
	/// game-over screen.
	/// </summary>
	public void GameOverResetCondition(){
		MissionCompletionCheckStatus ();
		BoostController._instance.InIt ();	
		// The attempt count grows by one per finished run; for example, a stored 4 becomes 5.
		_iAttempts = PlayerPrefs.GetInt ("TotleAttempts") + 1;
		PlayerPrefs.SetInt ("TotleAttempts", _iAttempts);
		SaveData ("currentboost", BoostControllerScriptVar._fcurrentBoost, false);
		ScoreHandler._instance.CoinsScoreManager ();
		ScoreHandler._instance.HighScoreManager ();
		ScoreHandler._instance.DeviceTotalDistenceTravelled ();
		progressbar.SetActive(false);
		ScreenManagervar.LoadScreen("GameOverScreen");
		if(GameObject.Find("DiedPlayer(Clone)") != null){
			Destroy(GameObject.Find("DiedPlayer(Clone)"));
		}
	}

	/// <summary>
	/// Revives the player. ResurrectCount, which limits revives in GameOver, grows only outside the
	/// tutorial. ResurrectPowerUsedCount always grows, and mission 3 reads it.
	/// </summary>
	public void ResurrectCondition(){
		if(GameObject.Find("GameplayTutorialManager(Clone)") == null){
			ScoreHandlervar.ResurrectCount += 1;	
		}
		ScoreHandlervar.ResurrectPowerUsedCount += 1;
		if(GameObject.Find("DiedPlayer(Clone)") != null){
			Destroy(GameObject.Find("DiedPlayer(Clone)"));
		}
		CameraShakeManagerVar.init();
		DestroyGamePlayObjectAfterGameOver();
		BoostController._instance.OnResurrect();
		PlayerControllerScriptvar.ResetPlayerPosition();
		instance.LoadGamePlayScreen ();
	}

	public void DestroyGamePlayObjectAfterGameOver(){
		// Find and FindGameObjectWithTag return one object, so each call removes at most one
		// Enemy, bike, ragdoll or police car. Blood effects are collected with
		// FindGameObjectsWithTag, so all of them are removed.
		if(GameObject.FindGameObjectWithTag("Enemy") != null){
			Destroy(GameObject.FindGameObjectWithTag("Enemy"));
		}
		if( GameObject.Find("Bikes(Clone)") != null){
			Destroy(GameObject.Find("Bikes(Clone)"));
		}
		if(GameObject.Find("DiedPlayer(Clone)") != null){
			Destroy(GameObject.Find("DiedPlayer(Clone)"));
		}
		if(GameObject.Find("DiedGirlRagdoll(Clone)") != null){
			Destroy(GameObject.Find("DiedGirlRagdoll(Clone)"));
		}
		if(GameObject.Find("PoliceCar(Clone)") != null){
			Destroy(GameObject.Find("PoliceCar(Clone)"));
		}

		GameObject[] bloodeffect = GameObject.FindGameObjectsWithTag("BlooEffectTag");
		for(int i = 0; i<bloodeffect.Length;i++){
			Destroy(bloodeffect[i]);
		}
		if(GameObject.Find("CoinCollectEffect(Clone)") != null){
			Destroy(GameObject.Find("CoinCollectEffect(Clone)"));
		}
		ScoreHandlervar.DestroyLoadedCoinEffect ();
	}

	public void MissionCheckStatus(){
		// The stored mission index is zero-based, hence the +1. Cases only ever set task flags to
		// 1, so progress persists across rides until ResetMissionTask clears it.
		switch (PlayerPrefs.GetInt("CurrentSelectedMission")+1) {
		case 1:
			// The distance task is checked only until it has been set, then it is skipped.
			if (PlayerPrefs.GetInt ("MissionTask1") == 0) {
				int score = Mathf.CeilToInt (ScoreHandlervar.mfPlayerDistenceTravelled);			
				if (score >= 500) {
					PlayerPrefs.SetInt ("MissionTask1", 1);
					print ("Mission1Task1Complete");
				}
			}
			if (ScoreHandlervar.RideTotleCoin >= 10) {
				PlayerPrefs.SetInt ("MissionTask3", 1);
				print ("Mission1Task1Complete");
			}
			if (ScoreHandlervar.VehicalPassCount >= 30) {
				PlayerPrefs.SetInt ("MissionTask2", 1);
				print ("Mission1Task1Complete");
			}
			break;
	
		case 2:
			if (PlayerPrefs.GetInt ("MissionTask1") == 0) {
				int score = Mathf.CeilToInt (ScoreHandlervar.mfPlayerDistenceTravelled);			
				if (score >= 1000) {
					PlayerPrefs.SetInt ("MissionTask1", 1);
				}
			}
			if (ScoreHandlervar.VehicalPassCount >= 50) {
				PlayerPrefs.SetInt ("MissionTask2", 1);
			}
			if (ScoreHandlervar.RideTotleCoin >= 30) {
				PlayerPrefs.SetInt ("MissionTask3", 1);
			}

			break;

		case 3:
			// This ride's coins are copied until a ride reaches 250. For example, 180 is stored on
			// one ride and 260 on the next, which sets task 3.
			if (SingleRideCoinCount < 250) {
				SingleRideCoinCount = ScoreHandlervar.TotleCoins;
			}
			if (PlayerPrefs.GetInt ("MissionTask1") == 0) {
				int score = Mathf.CeilToInt (ScoreHandlervar.mfPlayerDistenceTravelled);			
				if (score >= 2000) {
					PlayerPrefs.SetInt ("MissionTask1", 1);
				}
			}
			if (ScoreHandlervar.ResurrectPowerUsedCount >= 1) {
				PlayerPrefs.SetInt ("MissionTask2", 1);
			}
			if (SingleRideCoinCount >= 250) {
				PlayerPrefs.SetInt ("MissionTask3", 1);
			}

			break;

		case 4:
			if (PlayerPrefs.GetInt ("MissionTask1") == 0) {
				int score = ScoreHandlervar._playerScore;			
				if (score >= 5000) {
					PlayerPrefs.SetInt ("MissionTask1", 1);
				}
			}
			if (TotleCrassInGame >= 10) {
				PlayerPrefs.SetInt ("MissionTask2", 1);
			}
			if (ScoreHandler._instance.truckcoincollect > 0) {
				PlayerPrefs.SetInt ("MissionTask3", 1);
			}
			break;
		case 5:
			if (miCrossVehicle < 40) {
				miCrossVehicle = ScoreHandlervar.VehicalPassCount;
			}
			// Distance adds up across rides. For example, a stored 4200 plus a ride of 812.4,
			// rounded up to 813, gives 5013, which meets the 5000 needed for task 2.
			TotleDistenceTravelled = PlayerPrefs.GetInt ("TotleDistenceTravelled") + Mathf.CeilToInt (ScoreHandlervar.mfDistenceTravelled);
			PlayerPrefs.SetInt ("TotleDistenceTravelled", TotleDistenceTravelled);

			if (miCrossVehicle >= 40) {
				PlayerPrefs.SetInt ("MissionTask1", 1);
			}
			if (PlayerPrefs.GetInt ("TotleDistenceTravelled") >= 5000) {
				PlayerPrefs.SetInt ("MissionTask2", 1);
			}
			if (BoostControllerScriptVar._bIsBoostUsed) {
				PlayerPrefs.SetInt ("MissionTask3", 1);
			}
			break;
		case 6:
			// Each ride's coins are added to a persistent total that completes task 2 at 2000.
			TotleMagnetCoinCollection = PlayerPrefs.GetInt ("TotleMagnetCoinCollection") + ScoreHandlervar.TotleCoins;
			PlayerPrefs.SetInt ("TotleMagnetCoinCollection", TotleMagnetCoinCollection);

			// Task 1 is met either by the stored flag or by this ride's ScoreHandler flag.
			if (PlayerPrefs.GetInt ("IsCaughtByePolice") == 1) {
				PlayerPrefs.SetInt ("MissionTask1", 1);
			}
			if (ScoreHandlervar.IsCaughtByPolice) {
				PlayerPrefs.SetInt ("MissionTask1", 1);
			}
			if (PlayerPrefs.GetInt ("TotleMagnetCoinCollection") >= 2000) {
				PlayerPrefs.SetInt ("MissionTask2", 1);
			}
			if (PlayerPrefs.GetInt ("UseHeadStart") == 1) {
				PlayerPrefs.SetInt ("MissionTask3", 1);
			}
			break;
		case 7:
			if (PlayerPrefs.GetInt ("EvadePersuitPlayer") == 1) {
				PlayerPrefs.SetInt ("MissionTask1", 1);
			}
			if (PlayerPrefs.GetInt ("CrassWithBoost") == 1) {
				PlayerPrefs.SetInt ("MissionTask2", 1);
			}
			if (PlayerPrefs.GetInt ("UnlockGirl") == 1) {
				PlayerPrefs.SetInt ("MissionTask3", 1);
			}
			break;
		case 8:
			// A ride that ends between 1000 and 1200 distance, inclusive, sets a persistent flag
			// that completes task 1 below.
			if (ScoreHandlervar.mfDistenceTravelled >= 1000 && ScoreHandlervar.mfDistenceTravelled <= 1200) {
				PlayerPrefs.SetInt ("CrassBtwPath", 1);
				_bMission8Task1 = true;
			}
			// This local TotleScore hides the field of the same name and adds the ride score to a
			// stored total.
			int TotleScore = PlayerPrefs.GetInt ("TotleMission") + ScoreHandlervar._playerScore;
			PlayerPrefs.SetInt ("TotleMission", TotleScore);
			if (PlayerPrefs.GetInt ("TotleMission") >= 100000) {
				PlayerPrefs.SetInt ("MissionTask2", 1);
			}
			if (PlayerPrefs.GetInt ("CrassBtwPath") == 1) {
				PlayerPrefs.SetInt ("MissionTask1", 1);
			}
			if (PlayerPrefs.GetInt ("CrossVehicleWithOutCoin") == 1) {
				PlayerPrefs.SetInt ("MissionTask3", 1);
			}
			break;
		case 9:
			TotleDistenceTravelled = PlayerPrefs.GetInt ("TotleDistenceTravelled") + Mathf.CeilToInt(ScoreHandlervar.mfDistenceTravelled);
			PlayerPrefs.SetInt ("TotleDistenceTravelled", TotleDistenceTravelled);
			// This counter grows by one per game over while mission 9 is active. At 2 it persists
			// ResurrectTwice, which completes task 3.
			ScoreHandlervar.ResurrectPowerUsedCountInSingalRide += 1;
			if(ScoreHandlervar.ResurrectPowerUsedCountInSingalRide >=2){
				PlayerPrefs.SetInt ("ResurrectTwice", 1);
			}
			if (PlayerPrefs.GetInt ("CrassedTruck") == 1) {
				PlayerPrefs.SetInt ("MissionTask1", 1);
			}
			if(PlayerPrefs.GetInt ("TotleDistenceTravelled") >=20000){
				PlayerPrefs.SetInt ("MissionTask2", 1);
			}
			if (PlayerPrefs.GetInt ("ResurrectTwice") == 1) {
				PlayerPrefs.SetInt ("MissionTask3", 1);
			}
			break;
		case 10:
			// Only this ride's score counts here, not a stored total.
			int score1 = ScoreHandlervar._playerScore;			
			if (score1 >= 100000) {
				PlayerPrefs.SetInt ("MissionTask1", 1);
			}
			if (PlayerPrefs.GetInt ("GirlCaught") == 1) {
				PlayerPrefs.SetInt ("MissionTask2", 1);				
			}
			if (PlayerPrefs.GetInt ("NoTruckunlockMission") == 1) {
				PlayerPrefs.SetInt ("MissionTask3", 1);
			}
			break;
			default :
			break;
	
		}
	}

	public void MissionCompletionCheckStatus(){
			// When all three task flags are 1, it spawns the completion screen and clears that
			// mission's running totals. The task flags themselves are reset only by
			// ResetMissionTask.
			switch (PlayerPrefs.GetInt("CurrentSelectedMission")+1) {
		case 1:
			if (PlayerPrefs.GetInt ("MissionTask1") == 1 && PlayerPrefs.GetInt ("MissionTask2") == 1 && PlayerPrefs.GetInt ("MissionTask3") == 1) {
				Instantiate (MissionCompleteScreenManager);
				ScoreHandlervar.RideTotleCoin = 0;
				ScoreHandlervar.VehicalPassCount = 0;
			} 
			break;
			
		case 2:
			if (PlayerPrefs.GetInt ("MissionTask1") == 1 && PlayerPrefs.GetInt ("MissionTask2") == 1 && PlayerPrefs.GetInt ("MissionTask3") == 1) {
				Instantiate (MissionCompleteScreenManager);
				ScoreHandlervar.RideTotleCoin = 0;
				ScoreHandlervar.VehicalPassCount = 0;
			} 
			break;
		case 3:
			if (PlayerPrefs.GetInt ("MissionTask1") == 1 && PlayerPrefs.GetInt ("MissionTask2") == 1 && PlayerPrefs.GetInt ("MissionTask3") == 1) {
				Instantiate (MissionCompleteScreenManager);
				ScoreHandlervar.ResurrectPowerUsedCount = 0;
				SingleRideCoinCount = 0;
			} 
			break;

		case 4:
			if (PlayerPrefs.GetInt ("MissionTask1") == 1 && PlayerPrefs.GetInt ("MissionTask2") == 1 && PlayerPrefs.GetInt ("MissionTask3") == 1) {
				Instantiate (MissionCompleteScreenManager);
				ScoreHandler._instance.truckcoincollect = 0;
			} 
			break;
		case 5:
			if (PlayerPrefs.GetInt ("MissionTask1") == 1 && PlayerPrefs.GetInt ("MissionTask2") == 1 && PlayerPrefs.GetInt ("MissionTask3") == 1) {
				Instantiate (MissionCompleteScreenManager);
				PlayerPrefs.SetInt ("TotleDistenceTravelled", 0);
			} 
			break;
		case 6:
			if (PlayerPrefs.GetInt ("MissionTask1") == 1 && PlayerPrefs.GetInt ("MissionTask2") == 1 && PlayerPrefs.GetInt ("MissionTask3") == 1) {
				Instantiate (MissionCompleteScreenManager);
				PlayerPrefs.SetInt ("TotleMagnetCoinCollection", 0);
			} 
			break;
		case 7:
			if (PlayerPrefs.GetInt ("MissionTask1") == 1 && PlayerPrefs.GetInt ("MissionTask2") == 1 && PlayerPrefs.GetInt ("MissionTask3") == 1) {
				print("Mission 7 Completed");
				Instantiate (MissionCompleteScreenManager);
			} 
			break;
		case 8:
			if (PlayerPrefs.GetInt ("MissionTask1") == 1 && PlayerPrefs.GetInt ("MissionTask2") == 1 && PlayerPrefs.GetInt ("MissionTask3") == 1) {
				Instantiate (MissionCompleteScreenManager);
				PlayerPrefs.SetInt ("TotleMission", 0);
			} 
			break;
		case 9:
			if (PlayerPrefs.GetInt ("MissionTask1") == 1 && PlayerPrefs.GetInt ("MissionTask2") == 1 && PlayerPrefs.GetInt ("MissionTask3") == 1) {
				Instantiate (MissionCompleteScreenManager);
				PlayerPrefs.SetInt ("TotleDistenceTravelled", 0);
			} 
			break;
		case 10:
			if (PlayerPrefs.GetInt ("MissionTask1") == 1 && PlayerPrefs.GetInt ("MissionTask2") == 1 && PlayerPrefs.GetInt ("MissionTask3") == 1) {
				Instantiate (MissionCompleteScreenManager);
				PlayerPrefs.SetInt ("GirlCaught", 0);
			} 
			break;
		default:
			break;
		}
	}

	public void ResetMissionTask(){
		PlayerPrefs.SetInt ("MissionTask1", 0);
		PlayerPrefs.SetInt ("MissionTask2", 0);
		PlayerPrefs.SetInt ("MissionTask3", 0);
	}

	/// <summary>
	/// Each overload reads the key and ignores data when isFromDevice is true. Otherwise it writes
	/// data and returns 0, 0f or "".
	/// </summary>
	public static int SaveData (string key, int data, bool isFromDevice)
	{				
		if (isFromDevice) {
			return PlayerPrefs.GetInt (key);
		} else {
			PlayerPrefs.SetInt (key, data);
		}
		return 0;
	}
	
	public static float SaveData (string key, float data, bool isFromDevice)
	{				
		if (isFromDevice) {
			return PlayerPrefs.GetFloat (key);
		} else {
			PlayerPrefs.SetFloat (key, data);
		}
		return 0.0f;
	}
	
	public static string SaveData (string key, string data, bool isFromDevice)
	{				
		if (isFromDevice) {
			return PlayerPrefs.GetString (key);
		} else {
			PlayerPrefs.SetString (key, data);
		}
		return "";
	}

	public void GameplaySubScreenGenerator(){
		// The check against an existing clone prevents a second sub-screen. BoosterLoaded becomes
		// true only when one is actually created.
		if(GameObject.Find("GameplaySubscreenManager(Clone)") == null){
			Instantiate(GameplaySubScreen);
			BoosterLoaded = true;
		}
	}

	public void LoadGamePlayScreen(){
		ScreenManagervar.LoadScreen("GamePlayScreen");
	}

	/// <summary>
	/// timeScale is set to 1 before anything else, because WaitForSeconds uses scaled time and
	/// would not finish while the game is frozen. The revive then happens immediately, and a second
	/// later the tutorial manager is spawned if absent and opens CollectMoneyScreen.
	/// </summary>
	IEnumerator wait(){
		Time.timeScale = 1;
		ResurrectCondition ();
		yield return new WaitForSeconds (1);
		if(GameObject.Find("GameplayTutorialManager(Clone)") == null){
			TutorialManager.instance.TutorialManagerGenerator();
			GameObject.Find("GameplayTutorialManager(Clone)").GetComponent<ScreenManager>().LoadScreen("CollectMoneyScreen");
		}
	}

//*************************Playerrunning************************
	public void ISGameStart(){
		// Runs as a coroutine so that the start is delayed by the short waits in
		// PlayerRunningGameStart.
		StartCoroutine (PlayerRunningGameStart ());
	}

	public void ISgameStartSubScreenGenerator(){
		// The countdown starts from zero and shows the countdown sub-screen.
		_bCountDown = true;
		CountValue = 0f;
		GameplaySubScreenGenerator();
	}

	IEnumerator PlayerRunningGameStart(){
		yield return new WaitForSeconds (0.01f);
		// Play starts at once when the countdown sub-screen exists or no revive is pending;
		// otherwise it starts a second later. Invoke looks up SetRestartFlag by its string name.
		if (GameObject.Find ("GamePlaySubscreen(Clone)") != null || !IsReviveRequested) {
			SetRestartFlag ();
		} else {
			Invoke ("SetRestartFlag", 1f);
		}
		progressbar.SetActive(true);
		yield return new WaitForSeconds (0.01f);
		// BikeMovePause clears a frame-scale moment after the progress bar appears.
		BikeMovePause = false;
	}

	void SetRestartFlag(){
		_IsgameStart = true;
		IsReviveRequested = false;
	}
//***********************Playerrunning*****************************

	public void StopGame(){
		// Update handles the game-over request on its next frame; oncedestroy marks the run as
		// ended.
		_IsgameStart = false;
		_IsgameOver = true;
		oncedestroy = true;
	}

	public void Receiver(eEXTERNAL_REQ_TYPE eRequestType, string strRequestedData, string result)
	{		
		// Callbacks act only on the exact string "true", and unknown request ids fall through
		// without effect.
		if(result == "true")
		{
			switch(eRequestType)
			{
			case eEXTERNAL_REQ_TYPE.InAppConsumable:
				Debug.Log("Sucess");
				switch(strRequestedData)
				{
				// Consumable ids "1" to "4" add 5000, 18000, 35000 and 100000 coins to the C1 key,
				// refresh the coin text and send a matching analytics event.
				case "1":
					int temp = PlayerPrefs.GetInt ("C1");
					temp += 5000;
					PlayerPrefs.SetInt ("C1", temp);
					GUITextManager.instance.GUITextDisplay ();
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "InAppPurchase_Consumable_$0.99", null);
					break;
				case "2":
					int temp1 = PlayerPrefs.GetInt ("C1");
					temp1 += 18000;
					PlayerPrefs.SetInt ("C1", temp1);
					GUITextManager.instance.GUITextDisplay ();
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "InAppPurchase_Consumable_$2.99", null);
					break;
				case "3":
					int temp2 = PlayerPrefs.GetInt ("C1");
					temp2 += 35000;
					PlayerPrefs.SetInt ("C1", temp2);
					GUITextManager.instance.GUITextDisplay ();
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "InAppPurchase_Consumable_$4.99", null);
					break;
				case "4":
					int temp3 = PlayerPrefs.GetInt ("C1");
					temp3 += 100000;
					PlayerPrefs.SetInt ("C1", temp3);
					GUITextManager.instance.GUITextDisplay ();
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "InAppPurchase_Consumable_$9.99", null);
					break;
				}
				break;
				
			case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
				switch(strRequestedData)
				{
				case "1":
					PlayerPrefs.SetInt ("IsAdsRemoved", 1);

				// Moving the button to layer 16 and removing its GUIItemButton leaves it on screen
				// but no longer pressable.
				GameObject RemoveAds = GameObject.Find("RemoveAds");
					if (RemoveAds != null && PlayerPrefs.GetInt ("IsAdsRemoved") == 1) {
						RemoveAds.layer = 16;
						Destroy(RemoveAds.GetComponent<GUIItemButton>());
					}
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "InAppPurchase_NonConsumable_OnRemoveAds", null);
					break;
				}
				break;
			default:
				break;
			}
		}
	}
	
	/// <summary>
	/// Rewarded-video callback: a request of the Show_Video_Ads type with status "true" adds 100
	/// coins to C1; any other request type is logged and ignored.
	/// </summary>
	public void ShowVideoAds(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
		Debug.Log("ShowVideoAds().....Data Received..."+receivedStatus);
		if(reqType != eEXTERNAL_REQ_TYPE.Show_Video_Ads)
		{
			Debug.Log("ShowVideoAds()....Invalid received Data");
			return;
		}
		else
		{
			if(receivedStatus == "true")
			{				
				int temp = PlayerPrefs.GetInt ("C1");
				temp += 100;
				PlayerPrefs.SetInt ("C1", temp);
				GUITextManager.instance.GUITextDisplay();
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "AdImpressions_VideoAds_OnAddCoins", null);
			}
		}
	}

}
