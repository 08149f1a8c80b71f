/*
 * Moves the player's bike each frame once GamePlayHandler reports the game started. Update raises
 * forward speed on a timer, applies head-start bursts, steers and leans the bike from device tilt,
 * counts down the running power-up and kills the player past the lane limits. Trigger contacts
 * either start a power-up or end the run through PlayerDying, which hides the rider, spawns death
 * prefabs and calls GamePlayHandler.StopGame. InIt sets up a fresh run, while ResetPlayerPosition
 * revives the player and lets speed climb back to its value at death. Mission progress is recorded
 * as PlayerPrefs flags along these paths.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Other scripts reach the one active player through the static instance; the object references are
/// public fields set from outside, apart from the cached Rigidbody and the GamePlayHandler lookup.
/// </summary>
public class PlayerController : MonoBehaviour {
	public static PlayerController instance;
	public enum PowerUp{
		None,DoubbleScore,CoinPuller
	}

	public GameObject _mCamera;  //to display Pop Ups

	public GameObject PlayerShadow;
	public	GameObject	CoinPullerMagnetEffect;
    public GameObject PoliceChessEffect;
	
    public GameObject SpeedUpPopUp;
    public GameObject BustedPopUp;
    public GameObject EvadePersuitPopUp;

    public bool IsHeadStart;
    public Vector3 headStartPlayerPos;
    /// <summary>
    /// Distance in world units from headStartPlayerPos that a head start lasts; at the base 60 plus
    /// the added 120, 500 units take about 2.8 seconds.
    /// </summary>
    private int HeadDistence = 500;
    public bool IsMegaHeadStart;
    public Vector3 headMegaStartPlayerPos;
    /// <summary>
    /// Mega head start distance; at 180 units per second, 1000 units take about 5.6 seconds.
    /// </summary>
    private int megaHeadDistence = 1000;
    /// <summary>
    /// Extra forward speed added in AddPlayerVelocity; Update sets it to 120 while either head
    /// start runs and to 0 when one ends.
    /// </summary>
    private int headStartSpeed;
    public bool isResurrect;
    public CameraHandler CameraHandlervar;
    //---
    public Transform mTBikegameObject;
	public GameObject _loadedDiedPlayer;
	public  GameObject _loadedDiedPlayerGirl;
	public GameObject _loadedBikeDiedPlayer;
	private Transform mtPlayerMytransform=null;
	/// <summary>
	/// Every 20 seconds of started play outside the tutorial, forward speed rises by 10 until it
	/// reaches 110.
	/// </summary>
	private	float mFSpeedIncrementTimeInterval = 20f, _fPlayerForwardMaxSpeed = 110f;
	public float _fPlayerForwardSpeed = 60f, _fPlayerturnSpeed = 32f;
	/// <summary>
	/// Tilt under 0.003 in magnitude is ignored, and a tilt of 0.5 maps to the full lean and turn
	/// angles.
	/// </summary>
	private float mfTildAccelaration = 0.003f, mfMaxAccelarationRange = 0.5f;
	public float _fRightLimit, _fLeftLimit,_fboostSpeed;
    /// <summary>
    /// Speed the forward speed ramps back up to after a revive; 0 means no ramp.
    /// </summary>
    private float ResurrectSroringSpeed;

    private float mfAddAccelaration, mfMinAccelarationRange;
	public float _PlayerDisplaySpeed;
	/// <summary>
	/// The Min angles and mfMinAccelarationRange keep their default of 0, so lean runs from 0 to 30
	/// degrees and turn from 0 to 10 degrees as tilt goes from 0 to 0.5.
	/// </summary>
	private  float mfTiltingMinAngle, mfTiltingMaxAngle = 30f, mfTurningMinAngle, mfTurningMaxAngle = 10f;
	public float _fSmooth,GameStartTime;
	public bool IsgameStop,oncedestroy;
	public bool _bAnimationOneTimeCall, _bAnimationSecondTimeCall;
	private Vector3 mPlayerStartPos;
	public bool _bisMobile,_bIshaveBoost;
	public	CameraShakeManager CameraShakeManagerVar;
	private Rigidbody mRigidbody;
	public	PowerUp runningPowerup;
	public int	DoubbleScoreTimer, CoinPullerTimer,defaultDoubbleScoreTimer,defaultCoinPullerTimer;			// Can be set through GUI
	/// <summary>
	/// Seconds left on the running power-up, counted down in PowerUpCheck.
	/// </summary>
	float runningPowerTimer;						// Internal Variables

	// PowerUps
	public	GameObject	powerUpTimer;					// We keep track of this through scenes
	GameObject powerUptimerInScene;						// Timer that displays remaining time
	public GameObject ActivategirlRacer, ActivateBoyRacer; //Selected character

    public BoostController BoostControllerVar; //Booster Controller Component

    public GameObject PopUpReference; //To refer the instantiated pop up

    public GameObject EffectPopUpReference; //To refer effect pop up
    public GameObject[] GamePlayEffect;

    GamePlayHandler mGameplay;

    /// <summary>
    /// Setting instance in Awake, before any Start runs, lets other scripts use the player from
    /// their own Start; the Rigidbody is cached for PlayerDying and ResetPlayerPosition.
    /// </summary>
    void Awake()
    {
        instance = this;
        mRigidbody = GetComponent<Rigidbody>();
    }

    void Start () {
		
		mGameplay = GamePlayHandler.instance;

		CharacterSelection(); //To select the charcter .Boy or Girl

        defaultDoubbleScoreTimer = 5;
		defaultCoinPullerTimer = 5;
		runningPowerTimer = 0;
		runningPowerup = PowerUp.None;
		// The value returned by the call flagged true becomes the duration; a result of 0 falls
		// back to 5 seconds, which is then passed back with the false flag.
		DoubbleScoreTimer = GamePlayHandler.SaveData(" DoubbleScore" , DoubbleScoreTimer, true );
		if (DoubbleScoreTimer == 0) {
			DoubbleScoreTimer = defaultDoubbleScoreTimer;
			GamePlayHandler.SaveData (" DoubbleScore", DoubbleScoreTimer, false);
		}
		CoinPullerTimer = GamePlayHandler.SaveData (" CoinPuller", CoinPullerTimer, true);
		if (CoinPullerTimer == 0) {
			CoinPullerTimer = defaultDoubbleScoreTimer;
			GamePlayHandler.SaveData (" CoinPuller", CoinPullerTimer, false);
		}


		mtPlayerMytransform = transform;
		// The start position is captured once here and reused by InIt and ResetPlayerPosition to
		// put the bike back.
		mPlayerStartPos = mtPlayerMytransform.position;
		headStartPlayerPos = transform.position;
		headMegaStartPlayerPos = transform.position;
    }

    // Update is called once per frame
    void Update () {

        // Start can run before GamePlayHandler.instance exists, so Update looks it up again and
        // does nothing until the handler has been found.
        if (mGameplay == null)
        {
            mGameplay = GamePlayHandler.instance;
            return;
        }

        // Update when game is started only
        if (mGameplay.isActiveAndEnabled && mGameplay._IsgameStart)
        {
            // Speed only ramps while CheckTutorial is 1. Starting at 60, five raises twenty
            // seconds apart reach 110 after 100 seconds. The clock restarts at every interval,
            // even when speed is already at the cap.
            if(TutorialManager.instance.CheckTutorial==1)
            {
                GameStartTime += Time.deltaTime;
                if (GameStartTime >= mFSpeedIncrementTimeInterval)
                {
                    playerSpeedHandler();
                    GameStartTime = 0;
                }
            }

            // After a revive, speed climbs 15 per second back to the stored value; dying at 100
            // means about 2.7 seconds to recover from 60.
            if (_fPlayerForwardSpeed < ResurrectSroringSpeed)
            {
                _fPlayerForwardSpeed += Time.deltaTime * 15;
                if (_fPlayerForwardSpeed >= ResurrectSroringSpeed)
                {
                    _fPlayerForwardSpeed = ResurrectSroringSpeed;
                }
            }

            // During a head start, boost input is disabled and boost speed zeroed so only the
            // fixed 120 adds to speed. Distance is measured in 3D from headStartPlayerPos, so
            // sideways drift counts toward the 500 units too.
            if(IsHeadStart==true)
            {
                _fboostSpeed = 0;
                CameraShakeManagerVar._bShaking = true;
                float distenceToTravel = (transform.position - headStartPlayerPos).magnitude;
                headStartSpeed = 120;
                BoostControllerVar.enabled = false;

                if (distenceToTravel >= HeadDistence)
                {
                    headStartSpeed = 0;
                    BoostControllerVar.enabled = true;
                    CameraShakeManagerVar._bShaking = false;
                    IsHeadStart = false;
                }
            }

            // When both flags are set, this block runs after the plain one, so the shorter head
            // start ending still leaves headStartSpeed at 120 until 1000 units are covered.
            if (IsMegaHeadStart == true)
            {
                float distenceToTravel = (transform.position - headMegaStartPlayerPos).magnitude;
                headStartSpeed = 120;
                CameraShakeManagerVar._bShaking = true;
                _fboostSpeed = 0;
                BoostControllerVar.enabled = false;

                if (distenceToTravel >= megaHeadDistence)
                {
                    headStartSpeed = 0;
                    CameraShakeManagerVar._bShaking = false;
                    BoostControllerVar.enabled = true;
                    IsMegaHeadStart = false;
                }
            }

            // Movement runs before the boundary check, so a move that crosses a limit kills the
            // player in the same frame.
            AddPlayerVelocity();

            PowerUpCheck();

            checkBoundryConstraint();
        }
        else
        {
            // Shaking stops whenever the game is not running, even if a head start flag is still
            // set.
            CameraShakeManagerVar._bShaking = false;
        }
    }//Update

    //Initialize the player properties to default
	public void InIt()
    {
        // Restores everything PlayerDying changed and clears head start, power-up and speed state
        // for a new run.
        PlayerShadow.transform.gameObject.SetActive(true);
        // An alpha of 0 makes the police chase overlay invisible.
        PoliceChessEffect.GetComponent<GUITexture>().color = new Color(128, 128, 128, 0);
        transform.GetComponent<Collider>().enabled=true;
        transform.position=mPlayerStartPos;
		transform.rotation=Quaternion.identity;
		PlayerShadow.transform.position = new Vector3 (transform.position.x+0.1f, transform.position.y - 2.5f, transform.position.z + 0.1f);
		transform.GetChild (0).gameObject.SetActive(true); 
		transform.GetChild (1).gameObject.SetActive(true);
		transform.GetChild (2).gameObject.SetActive(true);
		CharacterSelection ();
        GameObject.Find("Back wheel").GetComponent<tyreRotation>().enabled = true;
        GameObject.Find("Front wheel").GetComponent<tyreRotation>().enabled = true;
        // Speed restarts at 60, and setting ResurrectSroringSpeed to 0 below means there is no
        // ramp back up, unlike ResetPlayerPosition.
        _fPlayerForwardSpeed = 60;
		// Reset PowerUp status
		runningPowerTimer=0;
		runningPowerup=PowerUp.None;
        IsHeadStart = false;
        IsMegaHeadStart = false;
        headStartSpeed = 0;
        isResurrect = false;
        BoostControllerVar.enabled = true;
        headMegaStartPlayerPos = transform.position;
        headStartPlayerPos = transform.position;
        CameraShakeManagerVar._bShaking = false;
        ResurrectSroringSpeed = 0;
        GameStartTime = 0;
        CoinPullerMagnetEffect.SetActive(false);
	}

    //Calling player moving by re posioning the player and tilting the and playing sound
    private void AddPlayerVelocity()
    {
        // add velocity in player to move

        if (Mathf.Abs(InputHandler.instance.DeviceTild().x) > mfTildAccelaration)
        {
            // Only the x axis of the device tilt steers; any value within the dead zone becomes 0.
            mfAddAccelaration = InputHandler.instance.DeviceTild().x;
        }
		else
		{
			mfAddAccelaration = 0;
		}
		// The displayed speed leaves out the head start bonus and rounds up, so 60 plus a boost of
		// 12.3 shows as 73.
		_PlayerDisplaySpeed = Mathf.Ceil (_fPlayerForwardSpeed + _fboostSpeed);
		// move player forward
		transform.Translate(Vector3.forward * (_fPlayerForwardSpeed+_fboostSpeed + headStartSpeed) *Time.deltaTime //boostspeed here
			+ Vector3.right * Time.deltaTime* mfAddAccelaration * _fPlayerturnSpeed);//This is how player moves////
		PlayerShadow.transform.position = new Vector3 (transform.position.x + 0.1f,transform.position.y - 2.5f, transform.position.z + 0.1f);

        // The two animation flags clear each other, so each turn animation fires once per change
        // of direction and not every frame.
        if (mfAddAccelaration >= mfTildAccelaration)
        {
            _bAnimationSecondTimeCall = false;
            if (_bAnimationOneTimeCall == false)
            {
                PlayerAnimationHandler.instance.RightTurnAnimation();
                _bAnimationOneTimeCall = true;
            }

            //add player tilting
            PlayerTilting(mfMinAccelarationRange, mfMaxAccelarationRange
               , mfTiltingMinAngle, mfTiltingMaxAngle, (mfAddAccelaration) - mfTildAccelaration);

            //add player Turning
            playerTurning(mfMinAccelarationRange, mfMaxAccelarationRange
                , mfTurningMinAngle, mfTurningMaxAngle
                , (mfAddAccelaration) - mfTildAccelaration);
        }
        else if (mfAddAccelaration <= -mfTildAccelaration)
        {
            _bAnimationOneTimeCall = false;
            if (_bAnimationSecondTimeCall == false)
            {
                PlayerAnimationHandler.instance.LeftTurnAnimation();
                _bAnimationSecondTimeCall = true;
            }

            // add player Tilting
            PlayerTilting(mfMinAccelarationRange, -mfMaxAccelarationRange
                , mfTiltingMinAngle, -mfTiltingMaxAngle
                , (mfAddAccelaration) + mfTildAccelaration);

            //add player Turning
            playerTurning(mfMinAccelarationRange, -mfMaxAccelarationRange
            , mfTurningMinAngle, -mfTurningMaxAngle
            , (mfAddAccelaration) + mfTildAccelaration);
        }
    }//AddPlayerVelocity();

	// Call this function only when player is alive
	private void PlayerTilting(float tMinAccelarationRange,float tMaxAccelarationRange,
		float tMinBikeRotation,float tMaxBikeRoataion,float tCurrentAccelaration )
	{			
        // Maps tilt linearly onto a roll angle. A tilt of 0.2 arrives as 0.197, the slope is 30 /
        // 0.5 = 60, and the result is about 11.8 degrees. There is no clamp, so tilts past 0.5
        // lean past 30 degrees.
        float mfSlopeValue = 0;
		mfSlopeValue = (tMaxBikeRoataion - tMinBikeRotation) /
			(tMaxAccelarationRange - tMinAccelarationRange);

        float mfBikeTilting = mfSlopeValue * (tCurrentAccelaration - tMinAccelarationRange);
        mfBikeTilting += tMinBikeRotation;
        // A lean of 7 degrees either way counts as a deliberate tilt for the tutorial and starts
        // the matching turn animation if it has not started yet.
        if (mfBikeTilting >= 7)
        {
            TiltTutorialCheck();

            if (_bAnimationOneTimeCall == false)
            {
                _bAnimationSecondTimeCall = false;
                PlayerAnimationHandler.instance.RightTurnAnimation();
                _bAnimationOneTimeCall = true;
            }
        }

        if (mfBikeTilting <= -7)
        {
            TiltTutorialCheck();

            if (_bAnimationSecondTimeCall == false)
            {
                _bAnimationOneTimeCall = false;
                PlayerAnimationHandler.instance.LeftTurnAnimation();
                _bAnimationSecondTimeCall = true;
            }
        }
        
        // Slerp covers only deltaTime times _fSmooth of the way each frame, so the lean eases
        // toward its target instead of snapping.
        mTBikegameObject.rotation = Quaternion.Slerp(mTBikegameObject.rotation,
                                                Quaternion.Euler(new Vector3(mTBikegameObject.eulerAngles.x, mTBikegameObject.eulerAngles.y, mfBikeTilting)),
                                                Time.deltaTime * _fSmooth);
    }//PlayerTilting

    // Call this function only when player is alive
    private void playerTurning(float tMinAccelarationRange1, float tMaxAccelarationRange1,
        float tMinBikeRotation1, float tMaxBikeRoataion1, float tCurrentAccelaration1)
    {
        // Same linear map onto yaw with slope 10 / 0.5 = 20, so 0.197 gives about 3.9 degrees,
        // added to a 180 degree base yaw. It runs after PlayerTilting, so the z angle it keeps is
        // the lean just applied.
        float mfSlopeValue = 0;
        mfSlopeValue = (tMaxBikeRoataion1 - tMinBikeRotation1) /
            (tMaxAccelarationRange1 - tMinAccelarationRange1);

        float mfBikeTilting = mfSlopeValue * (tCurrentAccelaration1 - tMinAccelarationRange1);
        mfBikeTilting += tMinBikeRotation1;
        // rotate bike
        mTBikegameObject.rotation = Quaternion.Slerp(mTBikegameObject.rotation,
                                                Quaternion.Euler(new Vector3(mTBikegameObject.eulerAngles.x
                                                , mfBikeTilting + 180f, mTBikegameObject.eulerAngles.z)),
                                                Time.deltaTime * _fSmooth);
    }//playerTurning

    //function to freeze the player roation on X-axis movement
    private void FreezePlayerXRotation()
    {
        // Zeroes the bike's x rotation while keeping its y and z angles.
        mTBikegameObject.eulerAngles = new Vector3(0, mTBikegameObject.eulerAngles.y,
                                                     mTBikegameObject.eulerAngles.z);
    }

    // checking if player is out of bound the game ends
	private void checkBoundryConstraint()
    {
        // Crossing either lateral limit ends the run, and during the tutorial input is disabled
        // first. The two checks are independent, so each limit is tested every frame.
        if (mtPlayerMytransform.position.x >= _fRightLimit)
        {
            if (TutorialManager.instance.CheckTutorial == 0)
            {
                GameObject.Find("GUIHandler").GetComponent<ScreenManager>().DisableInput();
            }
            PlayerDying();
        }
        //restricting player to move towards left
        if (mtPlayerMytransform.position.x <= _fLeftLimit)
        {
            if (TutorialManager.instance.CheckTutorial == 0)
            {
                GameObject.Find("GUIHandler").GetComponent<ScreenManager>().DisableInput();
            }
            PlayerDying();
        }
    }

    //Handling player speed
    void playerSpeedHandler()
    {
        // Raises speed by 10 and shows the speed-up pop-up only while speed is under the 110 cap.
        if (_fPlayerForwardSpeed < _fPlayerForwardMaxSpeed)
        {
            PopUP("SpeedUpPopUp");
            _fPlayerForwardSpeed = _fPlayerForwardSpeed + 10;
        }
    }

    //It handles player when it hits and collides with the different obstacles
    void OnTriggerEnter(Collider collision)
	{
		//		----Power ups ---------
		if (collision.GetComponent<Collider>().tag == "Dubblescore" && runningPowerup == PowerUp.None) {
			// A power-up is only taken when none is running; otherwise the pickup stays in the
			// scene untouched.
			Destroy (collision.gameObject);
            CollectableEffect(0);
            SoundManager.instance.CollectDoubbleScorePowerSound();

            // Start PowerUp
			runningPowerup = PowerUp.DoubbleScore;
			// The timer starts from the saved duration loaded in Start.
			runningPowerTimer = DoubbleScoreTimer;
		}

		if (collision.GetComponent<Collider>().tag == "CoinPuller" && runningPowerup == PowerUp.None) {
			Destroy (collision.gameObject);
            CollectableEffect(2);
            SoundManager.instance.CollecMagnetPowerPlaySound();
			// Start PowerUp
			runningPowerup = PowerUp.CoinPuller;
			runningPowerTimer = CoinPullerTimer;
			// Activate Magnet effect
			CoinPullerMagnetEffect.SetActive (true);
		}
		//---- End PowerUps code --- 

		if (collision.GetComponent<Collider>().tag == "AI")
        {
            // During either head start, obstacles are set to trigger and the player passes through
            // them. The same rule holds for every traffic tag below.
            if (IsHeadStart == true || IsMegaHeadStart == true)
            {
                collision.GetComponent<Collider>().isTrigger = true;
            }
            else
            {
                CheckTruckCollision(collision.gameObject);
                // Disabling the player's own collider before dying stops further trigger contacts
                // during the death sequence.
                transform.GetComponent<Collider>().enabled = false;
                PlayerDying();
            }
        }
        if (collision.GetComponent<Collider>().tag == "TutorialCar")
        {
            // Hitting the tutorial car closes the tutorial screen only when the tutorial manager
            // is in the scene.
            if (GameObject.Find("GameplayTutorialManager(Clone)") != null)
            {
                GameObject.Find("GUIHandler").GetComponent<ScreenManager>().DisableInput();
                GameObject.Find("GameplayTutorialManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
            }
            transform.GetComponent<Collider>().enabled = false;
            PlayerDying();
        }

        if (collision.GetComponent<Collider>().tag == "SideWall")
        {
            transform.GetComponent<Collider>().enabled = false;
            PlayerDying();
        }
        if (collision.GetComponent<Collider>().tag == "PoliceCar")
        {
            if (IsHeadStart == true || IsMegaHeadStart == true)
            {
                collision.GetComponent<Collider>().isTrigger = true;
            }
            else
            {
                CheckTruckCollision(collision.gameObject);
                // Mission 5 records the police capture on ScoreHandler as well as in the Busted
                // pop-up path.
                if (PlayerPrefs.GetInt("CurrentSelectedMission") == 5) //Missions
                {
                    ScoreHandler._instance.IsCaughtByPolice = true;
                }
                PopUP("Busted");
                transform.GetComponent<Collider>().enabled = false;
                PlayerDying();
            }
        }
        if (collision.GetComponent<Collider>().tag == "MiddleRight")
        {
            if (IsHeadStart == true || IsMegaHeadStart == true)
            {
                collision.GetComponent<Collider>().isTrigger = true;
            }
            else
            {
                CheckTruckCollision(collision.gameObject);
                transform.GetComponent<Collider>().enabled = false;
                PlayerDying();
            }
        }
        if (collision.GetComponent<Collider>().tag == "MiddleLeft")
        {
            if (IsHeadStart == true || IsMegaHeadStart == true)
            {
                collision.GetComponent<Collider>().isTrigger = true;
            }
            else
            {
                CheckTruckCollision(collision.gameObject);
                transform.GetComponent<Collider>().enabled = false;
                PlayerDying();
            }
        }
        if (collision.GetComponent<Collider>().tag == "RightAiCar")
        {
            if (IsHeadStart == true || IsMegaHeadStart == true)
            {
                collision.GetComponent<Collider>().isTrigger = true;
            }
            else
            {
                CheckTruckCollision(collision.gameObject);
                transform.GetComponent<Collider>().enabled = false;
                PlayerDying();
            }
        }
        if (collision.GetComponent<Collider>().tag == "RightMiddleAiCar")
        {
            if (IsHeadStart == true || IsMegaHeadStart == true)
            {
                collision.GetComponent<Collider>().isTrigger = true;
            }
            else
            {
                CheckTruckCollision(collision.gameObject);
                transform.GetComponent<Collider>().enabled = false;
                PlayerDying();
            }
        }
        if (collision.GetComponent<Collider>().tag == "LeftMiddleAiCar")
        {
            if (IsHeadStart == true || IsMegaHeadStart == true)
            {
                collision.GetComponent<Collider>().isTrigger = true;
            }
            else
            {
                CheckTruckCollision(collision.gameObject);
                transform.GetComponent<Collider>().enabled = false;
                PlayerDying();
            }
        }
        if (collision.GetComponent<Collider>().tag == "LeftAiCar")
        {
            if (IsHeadStart == true || IsMegaHeadStart == true)
            {
                collision.GetComponent<Collider>().isTrigger = true;
            }
            else
            {
                CheckTruckCollision(collision.gameObject);
                transform.GetComponent<Collider>().enabled = false;
                PlayerDying();
            }
        }

        //------------For Missions--------
        if (collision.name == "Reward")
        {
            // Passing an object named Reward hands mission progress to RewardMobHandler.
            RewardMobHandler.mInstance.RewardingUsers("Travelled 3000", 1); //Reward handlling which checks the missions 
        }

    }//OnTriggerEnter(Collider collision)

	
    // PlayerDying Logic---------
    public void PlayerDying()
    {
        // Zeroing velocity, sleeping the body and making it kinematic freezes the physics body
        // where it crashed.
        mRigidbody.velocity = Vector3.zero;
        mRigidbody.Sleep();
        mRigidbody.isKinematic = true;
        SoundManager.instance.GameOverSoundRun(1);
		SetObjectsAfterPlayerDie ();
        // The game runs at three quarters speed from here on.
        Time.timeScale = 0.75f;
        PlayerShadow.transform.gameObject.SetActive(false);
		transform.GetChild (0).gameObject.SetActive(false); //Player
		transform.GetChild (1).gameObject.SetActive(false);
		transform.GetChild (2).gameObject.SetActive(false);
		// A CurrentCharacter value of 0 spawns the boy's death prefab, and any other value spawns
		// the girl's.
		if (PlayerPrefs.GetInt ("CurrentCharacter") == 0) {
			Instantiate (_loadedDiedPlayer, transform.position, transform.rotation);//Sapwn Diied Anim
		} else {
			Instantiate (_loadedDiedPlayerGirl, transform.position, transform.rotation);//Sapwn Diied Anim
		}
		GameObject BikeDieAnimation = (GameObject)Instantiate (_loadedBikeDiedPlayer, transform.position, _loadedBikeDiedPlayer.transform.rotation);
        // The spawned wreck is pushed along world forward at 3 units per second.
        BikeDieAnimation.GetComponent<Rigidbody>().velocity = Vector3.forward * 3;
        // StopGame is called last, after the death prefabs exist.
        GamePlayHandler.instance.StopGame ();
	}

    //Pop up to show
    public void CollectableEffect(int i)
    {
        // Only one effect pop-up exists at a time: while EffectPopUpReference still holds one, a
        // new pickup shows nothing. The effect spawns at x 0, ten units above the player, and is
        // parented to the camera so it follows the view. The index must be valid in
        // GamePlayEffect.
        switch (i)
        {
            case 0:
                //Dubble Score Effect
                if(EffectPopUpReference == null)
                {
                    EffectPopUpReference = Instantiate(GamePlayEffect[0], new Vector3(0, mtPlayerMytransform.position.y+10, mtPlayerMytransform.position.z), GamePlayEffect[0].transform.rotation) as GameObject;
                    EffectPopUpReference.transform.parent = this._mCamera.transform;
                }
                break;
            case 1:
                //Ins Mallet Effect
                if (EffectPopUpReference == null)
                {
                    EffectPopUpReference = Instantiate(GamePlayEffect[1], new Vector3(0, mtPlayerMytransform.position.y + 10, mtPlayerMytransform.position.z), GamePlayEffect[1].transform.rotation) as GameObject;
                    EffectPopUpReference.transform.parent = this._mCamera.transform;
                }
                break;
            case 2:
                //Magnet Effect
                if (EffectPopUpReference == null)
                {
                    EffectPopUpReference = Instantiate(GamePlayEffect[2], new Vector3(0, mtPlayerMytransform.position.y + 10, mtPlayerMytransform.position.z), GamePlayEffect[2].transform.rotation) as GameObject;
                    EffectPopUpReference.transform.parent = this._mCamera.transform;
                }
                break;
        }
    }

    //This function instatiate the prerequisites pop ups specified in the inspector 
    public void PopUP(string CurrentSting)
    {
        // Each call overwrites PopUpReference, so DestroySpeedPopUp can only remove the most
        // recent pop-up. Unknown names do nothing.
        switch(CurrentSting)
        {
            case "SpeedUpPopUp":
                PopUpReference = Instantiate(SpeedUpPopUp) as GameObject;
                break;
            case "Busted":
                PopUpReference = Instantiate(BustedPopUp) as GameObject;
                // Mission 5 records the capture; mission 9 sets GirlCaught only once, and only
                // when the girl is selected. Mission 6's evaded pursuit is recorded below.
                print("Busted condition has called");
                // Mission 5 records the capture here; mission 9 sets GirlCaught only once, and
                // only when the girl is selected.
                if(PlayerPrefs.GetInt("CurrentSelectedMission") == 5) //For Busted Mission
                    PlayerPrefs.SetInt("IsCaughtByePolice",1);
                if (PlayerPrefs.GetInt("CurrentSelectedMission") == 9 &&
                    PlayerPrefs.GetInt("CurrentCharacter") == 1 &&
                    PlayerPrefs.GetInt("GirlCaught") == 0)
                    PlayerPrefs.SetInt("GirlCaught", 1);//Mission 10
                break;
            case "EvadePersuit":
                PopUpReference = Instantiate(EvadePersuitPopUp) as GameObject;
                // Mission 6 records an evaded pursuit.
                if (PlayerPrefs.GetInt("CurrentSelectedMission") == 6) //For Evade Pursuit Mission
                    PlayerPrefs.SetInt("EvadePersuitPlayer", 1);
                break;
            default:
                break;
        }
    }

    //This function manages the PowerUp logic of collecting and Timer
	void PowerUpCheck()
	{
		// Powerup Timer
		if (runningPowerTimer > 0)
        {
            // Both power-ups count down the same way. At 60 frames per second, a 5-second timer
            // lasts about 300 frames.
            switch (runningPowerup)
			{
				case PowerUp.DoubbleScore:
					{
						runningPowerTimer -= Time.deltaTime;
						break;
					}
				case PowerUp.CoinPuller :
					{
						runningPowerTimer -= Time.deltaTime;
						break;
					}
			} // End Switch
		}
        else if (runningPowerup != PowerUp.None)
		{
            // Once the timer reaches 0, the power-up is cleared, the magnet effect is hidden and
            // the timer display is removed in the same frame.
            runningPowerTimer = 0;
            runningPowerup=PowerUp.None;
            CoinPullerMagnetEffect.SetActive (false);
			DestroyPowerUp ();
        }
	}//PowerUpCheck

    //To destroy Gui timer Destroy power up right away when gameover
	public void DestroyPowerUp()
    {
		// Removes the timer display only if one exists, so repeated calls are harmless.
		if (powerUptimerInScene != null) {
			Destroy (powerUptimerInScene);
		}
	}


	// 		Character Selection	
    //To Check the current character
	public void CharacterSelection()
    {
        // A value of 1 selects the girl's racer and animation set, and any other value (including
        // an unset key, which reads as 0) selects the boy's. PlayerAnimationHandler.instance must
        // already exist.
        if(PlayerPrefs.GetInt("CurrentCharacter")==1)
        {
			ActivateBoyRacer.SetActive(false);
			//Activate girl car
			ActivategirlRacer.SetActive(true);
			PlayerAnimationHandler.instance.PlayerAnimation=PlayerAnimationHandler.instance.PlayerAnimationGirl;
        }
        else
        {
            //Activate boyCar
			ActivateBoyRacer.SetActive(true);
			//Deactivate girl car
			ActivategirlRacer.SetActive(false);
			PlayerAnimationHandler.instance.PlayerAnimation=PlayerAnimationHandler.instance.PlayerAnimationBoy;
        }
	}


//	 	Public call-backs

	//Resetting the player position and state after the gameover
	public void ResetPlayerPosition()
    {
        // Revives the player after game over without restarting the run: physics comes back on,
        // and speed restarts at 60 but ramps back to its value at death.
        mRigidbody.isKinematic = false;
        GameStartTime= 0;
        // The speed must be saved before it is reset to 60, or the ramp in Update would have no
        // target.
        ResurrectSroringSpeed = _fPlayerForwardSpeed;
        _fPlayerForwardSpeed = 60;
        PoliceChessEffect.GetComponent<GUITexture>().color = new Color(128, 128, 128, 0);
		// Reset PowerUp status
		runningPowerTimer=0;
		runningPowerup=PowerUp.None;
		transform.GetChild (0).gameObject.SetActive(true);//Player
		transform.GetChild (1).gameObject.SetActive(true);
		transform.GetChild (2).gameObject.SetActive(true);
		PlayerShadow.transform.gameObject.SetActive(true);
		transform.position=mPlayerStartPos;
		transform.rotation=Quaternion.identity;
		// The start x and y are kept, but z is moved to the camera's z plus its distance so the
		// bike reappears ahead of the camera.
		transform.position = new Vector3(transform.position.x, transform.position.y, CameraHandlervar.transform.position.z + CameraHandlervar.distance);
        transform.GetComponent<Collider>().enabled = true;
        GamePlayHandler.instance.oncedestroy = false;
		CoinPullerMagnetEffect.SetActive(false);
        IsHeadStart = false;
        IsMegaHeadStart = false;
        headStartSpeed = 0;
        BoostControllerVar.enabled = true;
        headMegaStartPlayerPos = transform.position;
        headStartPlayerPos = transform.position;
        CameraShakeManagerVar._bShaking = false;
    }

    //This function has been done for Missions to tell when player gets hit to the Wood log track and Goods track
    private void CheckTruckCollision( GameObject CollideObject)
    {
        // In mission 8, a crash into a truck named Wood log truck or Goods truck sets
        // CrassedTruck, and only once.
        if (PlayerPrefs.GetInt("CurrentSelectedMission") == 8)
        {
            if (CollideObject.name == "Wood log truck" || CollideObject.name == "Goods truck")
            {
                if (PlayerPrefs.GetInt("CrassedTruck") == 0)
                    PlayerPrefs.SetInt("CrassedTruck", 1);
            }

        }
    }

    //Finishes the first tutorial step once the player tilts during the tutorial
    private void TiltTutorialCheck()
    {
        // The first tutorial step completes once, on the first strong tilt after the tutorial
        // animation has finished.
        if (TutorialManager.instance.CheckTutorial == 0)
        {
            if (TutorialManager.instance.Tutorial1Finished == false && TutorialManager.instance._AnimationCompleted == true)
            {
                TutorialManager.instance.Tutorial1Finished = true;
                TutorialManager.instance.TutorialHandler();
            }
        }
    }

    //To destroy speed pop up
    public void DestroySpeedPopUp()
    {
        // Destroys only the pop-up from the latest PopUP call, if it still exists.
        if(PopUpReference!=null)
        {
            Destroy(PopUpReference);
        }
    }

    //When Player hit the obstacles this function is called to adjust the screen for gameover
    public void SetObjectsAfterPlayerDie()
    {
        // A ride that ends with the no-trucks unlock in force counts for mission 10.
        if (PlayerPrefs.GetInt("CurrentSelectedMission") == 9 && PlayerPrefs.GetInt("NoTruckUnlock") == 1)
            PlayerPrefs.SetInt("NoTruckunlockMission", 1);
        // These unlock flags are cleared on every death, after the mission 9 check above has read
        // NoTruckUnlock.
        PlayerPrefs.SetInt("CopUnlock", 0);
        PlayerPrefs.SetInt("NoTruckUnlock", 0);
        CoinPullerMagnetEffect.SetActive(false);
        // The game-over shake flag is set here and is not cleared by InIt or ResetPlayerPosition.
        CameraShakeManagerVar._bGameOverCameraShaking = true;

        if (PlayerPrefs.GetInt("CurrentSelectedMission") == 6) //For Missin-6 Crash truck without Using Boost
        {
            {
                // In mission 6, a crash while the boost is not being touched sets CrassWithBoost,
                // and only once.
                if(BoostControllerVar._bistouch==false)
                {
                    if (PlayerPrefs.GetInt("CrassWithBoost") == 0)
                        PlayerPrefs.SetInt("CrassWithBoost", 1);
                }
            }
        }
    }
}
