/*
 * Tracks the score of one ride and saves totals between rides. While a ride runs with the tutorial
 * done, each frame adds the player's movement since the last sample to the distance, and the score
 * is that distance rounded up plus the collected coins. Each coin pickup adds the stored mission
 * multiplier, doubled under the double-score power-up. The end-of-ride methods fold coins, high
 * score and distance into PlayerPrefs, and Init clears the per-ride fields before a new ride.
 */
using UnityEngine;

public class ScoreHandler : MonoBehaviour {

	public GameObject _Player;

	public GameObject CoinCollectionEffect;

	GameObject CoinEffectPopUp;

	Transform mMyTransform;

	public Vector3 mVPlayerStartPos;
	[HideInInspector]
	public float mfDistenceTravelled;
	public int _DiviceTotalDistenceTravelled;

	int mfnextspeedIncrement;
	float maddedDistence;

	public float mfPlayerDistenceTravelled;

	public PlayerController PlayerControllervar;

	public static ScoreHandler _instance;

	public int _playerScore;
	public int Demoscore;
	public int HighScore;



	public Vector3 StartPlayerPos;

	int mCoins;
	public int TotleCoins;
	public int CrossVehicleCount;
	public int RideTotleCoin;
	public int VehicalPassCount;
	public int ResurrectPowerUsedCount; 
	public int ResurrectPowerUsedCountInSingalRide;
	
	public int _DeviceTotleCoin;
	public int TotleScoreIn1Ride;
	
	
	public int currentplayerscore;

	[HideInInspector]
	public int currentDoubblecscore = 1;
	
	public int truckcoincollect;


	public bool IsCaughtByPolice;


	public int MissionMultiplierValue;

	int temp=0;
	int k = 0;

	public int _CurrentFriendScore;
	
	
	/// <summary>
	/// Counts how many reward objects have spawned this ride plus one, so it picks the next
	/// distance threshold.
	/// </summary>
	int mRewardMuiltipler = 1;

	public int _RewardScore = 3000;

	public int ResurrectCount;
	
	public bool OneTimeHighScoreDisplayEffect = true;




	string[] Playername=new string[10];
	int[] playerscore = new int[10];
	
	void Awake()
	{
		// Runs in Awake so a multiplier is stored before any coin is collected.
		GetMultiplier();
	}
	
	
	
	// Use this for initialization
	void Start () {
		_instance = this;
		PlayerControllervar = GameObject.Find("Player").GetComponent<PlayerController>();
		mMyTransform = _Player.transform;
		mVPlayerStartPos = mMyTransform.position;
		StartPlayerPos = mVPlayerStartPos;
	}


	void Update () {
	
		if(GamePlayHandler.instance._IsgameStart && TutorialManager.instance.CheckTutorial==1)
			DistenceTravelled(0);

			// Runs every frame; the condition above covers only the distance call.
			CreateRewardObject();
		
	}

	/// <summary>
	/// A reward spawns each time the distance passes _RewardScore times the multiplier minus 242.
	/// With the default 3000, the thresholds are 2758, then 5758, and so on, and at most one
	/// threshold is crossed per frame.
	/// </summary>
	void CreateRewardObject()
	{
		if(mfPlayerDistenceTravelled > _RewardScore * mRewardMuiltipler - 242)
		{
			mRewardMuiltipler++;
			RewardMobHandler.mInstance.CreateObjectInGame();
		
		}
	
	}

	public void DistenceTravelled(int AICrossScore)
	{
		// Both branches add the same distance and differ only in currentDoubblecscore: 2 under
		// double score and 1 otherwise, and CoinsScore multiplies by it. Moving the sample origin
		// each call makes the next call measure only new movement.
		if(PlayerControllervar.runningPowerup == PlayerController.PowerUp.DoubbleScore)
		{
			currentDoubblecscore = 2;
			mfDistenceTravelled+= (mMyTransform.position - mVPlayerStartPos).magnitude;
			mVPlayerStartPos = mMyTransform.position;
			mfPlayerDistenceTravelled = Mathf.Ceil(mfDistenceTravelled);
		}else{
		currentDoubblecscore = 1;
		mfDistenceTravelled+= (mMyTransform.position - mVPlayerStartPos).magnitude;
		mVPlayerStartPos = mMyTransform.position;
		mfPlayerDistenceTravelled = Mathf.CeilToInt(mfDistenceTravelled);
		}
		// Example: 120.3 units travelled and 15 coin value give 121 + 15 = 136.
		_playerScore = (int)mfPlayerDistenceTravelled + TotleCoins;


		if(OneTimeHighScoreDisplayEffect)
		{
			NewHighScoreCheckCondition();
		}

	}

	/// <summary>
	/// Fires only after a high score has been saved once, which sets "FirstTimeHighscoreEffect" in
	/// HighScoreManager. It fires at most once per ride, because only Init sets the display flag
	/// back to true.
	/// </summary>
	void NewHighScoreCheckCondition()
	{
		if(_playerScore > PlayerPrefs.GetInt("HighScore2") && PlayerPrefs.GetInt("FirstTimeHighscoreEffect")==1)
		{
			SoundManager.instance.HighScorePlaySound();
			PlayerControllervar.CollectableEffect(1);
			OneTimeHighScoreDisplayEffect = false;
		}
	}
	
	
	
	public void CoinsScore()
	{
		if(TutorialManager.instance.CheckTutorial==0&&!TutorialManager.instance.Tutorial5Finished)
		{
			TutorialManager.instance.Tutorial5Finished=true;
			TutorialManager.instance.TutorialHandler();
		}
		
		// Example: a multiplier of 2 under double score adds 4 per coin, while RideTotleCoin
		// counts pickups, not value.
		mCoins = mCoins +  (PlayerPrefs.GetInt("MissionMultiPlier") * currentDoubblecscore);
		TotleCoins = mCoins;
		RideTotleCoin++;
		// Any earlier pop-up is destroyed first, so only one is attached to the player.
		if(CoinEffectPopUp != null)
		{
			DestroyLoadedCoinEffect();
			CoinEffectPopUp = (GameObject)Instantiate(CoinCollectionEffect,_Player.transform.position+Vector3.up*4,CoinCollectionEffect.transform.rotation);
			CoinEffectPopUp.transform.parent = _Player.transform;
			SoundManager.instance.CollecCoinsPlaySound();
		}else{
			CoinEffectPopUp = (GameObject)Instantiate(CoinCollectionEffect,_Player.transform.position+Vector3.up*4,CoinCollectionEffect.transform.rotation);
			CoinEffectPopUp.transform.parent = _Player.transform;
			SoundManager.instance.CollecCoinsPlaySound();
		}
	}

	/// <summary>
	/// Each call adds this ride's coins to "C1" again, so it belongs once per ride.
	/// </summary>
	public void CoinsScoreManager()
	{
		_DeviceTotleCoin = TotleCoins + PlayerPrefs.GetInt("C1");
		PlayerPrefs.SetInt("C1",_DeviceTotleCoin);

	}
	
	/// <summary>
	/// Stores the ride's score as "CurrentScore" and raises "HighScore2" when it is beaten. The
	/// first such save sets "FirstTimeHighscoreEffect" to 1, which turns on the in-ride high score
	/// effect for later rides.
	/// </summary>
	public void HighScoreManager()
	{
		Debug.Log("======HighScore=====");
		PlayerPrefs.SetInt("CurrentScore",_playerScore);
		if(_playerScore > PlayerPrefs.GetInt("HighScore2"))
		{
			HighScore = _playerScore;
			PlayerPrefs.SetInt("HighScore2",HighScore);
		
			if(PlayerPrefs.GetInt("FirstTimeHighscoreEffect")==0)
			{
				PlayerPrefs.SetInt("FirstTimeHighscoreEffect",1);
			}

		  }
	}
	
	/// <summary>
	/// Keeps the longest single-ride distance, floored, under "DeviceTotalDistence"; it replaces
	/// the stored value rather than adding to it.
	/// </summary>
	public void DeviceTotalDistenceTravelled()
	{
		if(mfPlayerDistenceTravelled > PlayerPrefs.GetInt("DeviceTotalDistence"))
		{
			_DiviceTotalDistenceTravelled = Mathf.FloorToInt(mfPlayerDistenceTravelled);
			PlayerPrefs.SetInt("DeviceTotalDistence",_DiviceTotalDistenceTravelled);
		}
	}
	
	/// <summary>
	/// Inserts a name and score into a ten-entry leaderboard stored as "User"+i and
	/// "User"+i+"score", highest first. At the first slot the score beats, the entries from there
	/// down shift one place, the tenth drops off, and the new entry takes the slot. A tie goes
	/// below the existing entry, and a score that beats none is not stored. Example: 90, 50, 10
	/// plus a new 60 give 90, 60, 50, 10.
	/// </summary>
	public void UpdateScoreForPlayer(string CurrentPlayer,int CurrentPlayerScore)
	{
		for(int i=0; i<10; i++)
		{
			if(CurrentPlayerScore>PlayerPrefs.GetInt("User"+i+"score"))
		    {
			  for(int j=9; j>i; j--)
			  {
			  
				  PlayerPrefs.SetInt("User"+j+"score",PlayerPrefs.GetInt("User"+(j-1)+"score"));
				  PlayerPrefs.SetString("User"+j,PlayerPrefs.GetString("User"+(j-1)));
				  if(j==i+1)
				  {
					 PlayerPrefs.SetInt("User"+(j-1)+"score",CurrentPlayerScore);
					 PlayerPrefs.SetString("User"+(j-1).ToString(),CurrentPlayer);
					 return;
					} 
			  }
			  // Reached only for the last slot, where there is nothing to shift.
			  PlayerPrefs.SetInt("User"+i+"score",CurrentPlayerScore);
			  PlayerPrefs.SetString("User"+i,CurrentPlayer);
			  return;
			  
			}
		}
	
	
	}
	
	/// <summary>
	/// Clears the per-ride fields and puts the sample origin back to the position captured in
	/// Start. Saved totals, VehicalPassCount and RideTotleCoin are left as they are.
	/// </summary>
	public void Init()
	{
		ResurrectCount = 0;
		mRewardMuiltipler = 1;
		mVPlayerStartPos = StartPlayerPos;
		mCoins =0;
		TotleCoins=0;
		mfPlayerDistenceTravelled=0;
		mfDistenceTravelled=0;
		_playerScore=0;
		ResurrectPowerUsedCountInSingalRide = 0;
		TotleScoreIn1Ride = 0;
		currentDoubblecscore=1;
		
		OneTimeHighScoreDisplayEffect = true;
	}

	public void PlayerCrosscarCount()
	{
		VehicalPassCount++;

	}
	
	//Set Default Multiplier for first time entary


	public void GetMultiplier()
	{
	// A stored 0, which is also what a missing key reads as, becomes 1 and is saved.
	MissionMultiplierValue = PlayerPrefs.GetInt("MissionMultiPlier");
	 if(MissionMultiplierValue == 0)
	  {
		MissionMultiplierValue = 1;
		PlayerPrefs.SetInt("MissionMultiPlier",MissionMultiplierValue);
		 }
	}

	
	/// <summary>
	/// Makes all ten leaderboard name and score keys exist: present keys are copied into the
	/// arrays, and missing keys are written from whatever the arrays hold for that slot.
	/// </summary>
	public void SyncPlayerPrefs()
	{
		
		for(int i=0; i<10; i++)
		{
		  if(PlayerPrefs.HasKey("User"+i))
		  {
			Playername[i] = PlayerPrefs.GetString("User"+i);
			}else{
			PlayerPrefs.SetString("User"+i,Playername[i]);
				
				}
			
		  }
		
		for(int i=0; i<10; i++)
		{
		  if(PlayerPrefs.HasKey("User"+i+"score"))
		  {
			playerscore[i] = PlayerPrefs.GetInt("User"+i+"score");
			}else{
			PlayerPrefs.SetInt("User"+i+"score",playerscore[i]);
				
				}
			
		  }
		
	}
	
	public void DestroyLoadedCoinEffect()
	{
		if(CoinEffectPopUp!=null)
		{
			Destroy(CoinEffectPopUp);
		}
	}
}
