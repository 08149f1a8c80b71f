using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Moves an AI car forward, blinks its indicator and shifts lanes near the player, and pays a coin
/// once per close pass.
/// </summary>
public class TutorialCarScript : MonoBehaviour {

	public PlayerController PlayerControllervar;
	//to create object of player controller
	public Transform _tLeftShinningIndicator;// create refference to left shining indicator
	public Transform _tRightShinningIndicator;// create referrence to right shinning indicator
	public float _fCarSpeed;// car moving forward speed
	public float _fIndicatorActivationD;// starting of indicator activation distence 
	private Transform mtMytransform;// add curremt transfom
	private float _fMaxRotation=4f; // set car maximum rotation amount
	private float mfCarStartPos;// start point of the car
	public GameObject _player;// add player gameobject
	private  float _fStartCarYRotation;// intial rotation of the car
	private float _fMinRotation;// minimum rotatation in y axis is 0
	private float _fminMovePose;// minimum pose of the car is zero
	private float _fmaxMovePose=2f;//maximum postion in x axis is 2
	public float _mfAiCarActiveDistence;//set the car distence er
	public AIParentDestroy AIParentDestroyvar;// to access ai parent destroy class variable
	public bool _IsOnceScore;// coin score one time
	public Transform mcam;// camera transform variable
	public Transform _tLeftLight;// car rear left light
	public Transform _tRightLight;// car rear right light
	public int i;
	public int j;
	private float mfDelayTime = 0.6f;
	private float mfCurrentTime;
	public enum AICarStatus
	{
		Idle,
		RightTurn,
		LeftTurn,
		RightLongTurn,
		LeftLongTurn,

	}
	/// <summary>
	/// this car state is to belocated in myway way to player
	/// </summary>
	public AICarStatus eAICarState;

	/// <summary>
	/// Needs a scene object named "Player" with a PlayerController on it.
	/// </summary>
	void Awake()
	{
		PlayerControllervar = GameObject.Find ("Player").GetComponent<PlayerController> ();
	}

	void Start() {

		init ();
		MiniTruckUnlock ();
		
	}

	void Update()
	{
		if(GamePlayHandler.instance.BikeMovePause)
		{
			// While paused the car still translates, but by zero.
			transform.Translate(Vector3.forward * 0 * 0.5f * Time.deltaTime);

		}
		else
		{
			// The car moves forward at half of _fCarSpeed units per second.
			transform.Translate(Vector3.forward * _fCarSpeed * 0.5f * Time.deltaTime);

		}

		if(_player!=null&&GamePlayHandler.instance._IsgameStart)
		{
			if(PlayerControllervar.runningPowerup == PlayerController.PowerUp.CoinPuller)
			{
				//if magnet power is activated

				if(Vector3.Distance(mtMytransform.position,_player.transform.position)<=10 && _IsOnceScore==false)
				{
					if (PlayerPrefs.GetInt("CurrentSelectedMission") == 5)
					{
						GamePlayHandler.instance.MagnetCoinCollection += 100;

					}
                    scorePopUpGeneration();

                }
			}
			else if(Vector3.Distance(mtMytransform.position,_player.transform.position)<=5 && _IsOnceScore==false)
			{
                
                scorePopUpGeneration();

            }
			
			else if(_player.transform.position.z - mtMytransform.position.z > 8 && _IsOnceScore == false && PlayerPrefs.GetInt("CurrentSelectedMission")==7)
			{
				CrosscarWithOutCoin();
			}
			
			// The car is removed once the camera has passed it and is counted as a passed child of
			// its parent.
			if(mcam.position.z>mtMytransform.position.z)
			{
				ScoreHandler._instance.PlayerCrosscarCount();
				AIParentDestroyvar.TotalChildDestroyCount++;
				Destroy(mtMytransform.gameObject);
			}

			// Idle cars only drive straight. Turning cars set the sign of _fMaxRotation before
			// AITurn so the yaw leans the way the car moves.
			if(eAICarState == AICarStatus.Idle)
			{
				return;
			}
			if(eAICarState == AICarStatus.RightTurn)
			{
				_fMaxRotation = Mathf.Abs(_fMaxRotation);
				AITurn(4);//	car shifting in x axis to the right
			}
			else if(eAICarState == AICarStatus.LeftTurn)
			{
				_fMaxRotation = -Mathf.Abs(_fMaxRotation);
				AITurn(-4);//	car shifting in x axis to the left

			}
			else if(eAICarState == AICarStatus.LeftLongTurn)
			{
				_fMaxRotation = -Mathf.Abs(_fMaxRotation);
				AITurn(-8);//	car shifting in x axis to the left

			}

			else if(eAICarState == AICarStatus.RightLongTurn)
			{
				_fMaxRotation = Mathf.Abs(_fMaxRotation);
				AITurn(8);//	car shifting in x axis to the right

			}
		}
	
	}

	/// <summary>
	/// With no player, this returns early and leaves mcam unset, so Update skips all player checks.
	/// </summary>
	private void init()
	{
		mtMytransform = transform;
		_player = GameObject.Find("Player");
		if(_player==null)
		{
			return;
		}
		
		mfCurrentTime = Time.time;	
		
		if (_tLeftShinningIndicator != null) 
		{
			_tLeftShinningIndicator.gameObject.SetActive (false);		
		}
		
		if (_tRightShinningIndicator != null)
		{
			_tRightShinningIndicator.gameObject.SetActive (false);		
		}

		mcam=GameObject.Find("Main Camera").transform;

		mfCarStartPos	= mtMytransform.position.x;//set startposition of the car in x axis
		_fStartCarYRotation	= mtMytransform.eulerAngles.y;
		_IsOnceScore = false;
	}

	/// <summary>
	/// The indicator starts at _mfAiCarActiveDistence + _fIndicatorActivationD ahead of the player,
	/// and the lane shift starts only inside _mfAiCarActiveDistence.
	/// </summary>
	private void AITurn(float _fLaneShiftingDistence)
	{
		if(_player!=null)
		{
			if (mtMytransform.position.z - _player.transform.position.z <=(_mfAiCarActiveDistence+_fIndicatorActivationD))
			{
				TurnningIndicator ();
			}
			if (mtMytransform.position.z - _player.transform.position.z <= _mfAiCarActiveDistence)
			{
				//if the ai car is one lane change distance from player then it will change its current to oposite with minimam magnitude
				float mfUpdatedCarPositionX = Mathf.Lerp (mtMytransform.position.x, mfCarStartPos+ _fLaneShiftingDistence, Time.deltaTime * 1.2f);//gives true current ai car x position
				mtMytransform.position = new Vector3 (mfUpdatedCarPositionX, mtMytransform.position.y, mtMytransform.position.z);//set the car updated current X position to CarGameobject position X position
				if (eAICarState == AICarStatus.RightTurn||eAICarState==AICarStatus.RightLongTurn) {
					// Until the midpoint the yaw ramps up, and after it the yaw ramps back down.
					// For a left shift the midpoint test is reversed.
					if (mfUpdatedCarPositionX <= ((mfCarStartPos + (mfCarStartPos + _fLaneShiftingDistence)) / 2)) {
						CarTurningLinearEquation (mfUpdatedCarPositionX,_fLaneShiftingDistence); 
					} else {
						BackCarTurningLinearEquation (mfUpdatedCarPositionX,_fLaneShiftingDistence);
					}
				}  
				if (eAICarState == AICarStatus.LeftTurn||eAICarState==AICarStatus.LeftLongTurn)
				{
					if (mfUpdatedCarPositionX >= ((mfCarStartPos + (mfCarStartPos + _fLaneShiftingDistence)) / 2))      
					{
						CarTurningLinearEquation (mfUpdatedCarPositionX,_fLaneShiftingDistence);
					} else
					{
						BackCarTurningLinearEquation (mfUpdatedCarPositionX,_fLaneShiftingDistence);
					}
				}
			}
		}

	}

	/// <summary>
	/// Yaw rises linearly from _fMinRotation at the start x to _fMaxRotation at the midpoint. With
	/// start 0, shift 4 and max 4, the midpoint is 2 and x=1 gives yaw 2. The shift passed is never
	/// zero, so the divisor is not zero.
	/// </summary>
	void CarTurningLinearEquation( float CarCurrentpositionX, float movedistence)
	{
		float slope = (_fMaxRotation - _fMinRotation) / ((mfCarStartPos + movedistence + mfCarStartPos) / 2 - mfCarStartPos);
		float YRotation = slope * (CarCurrentpositionX - mfCarStartPos);
		YRotation += _fMinRotation;
		// This sets an absolute yaw, not one relative to the starting yaw.
		mtMytransform.eulerAngles = new Vector3(mtMytransform.eulerAngles.x, YRotation, mtMytransform.eulerAngles.z);
	}

	/// <summary>
	/// Yaw falls linearly from _fMaxRotation at the midpoint to _fMinRotation at the target. With
	/// start 0 and shift 4 the slope is -2, so x=3 gives yaw 2.
	/// </summary>
	void BackCarTurningLinearEquation( float CarCurrentpositionX1, float movedistence)
	{
		float slope = (_fMinRotation- _fMaxRotation) / ((mfCarStartPos +movedistence) -( mfCarStartPos + movedistence + mfCarStartPos) / 2);
		float YRotation = slope * (CarCurrentpositionX1 - (mfCarStartPos +movedistence+ mfCarStartPos) / 2);
		YRotation += _fMaxRotation;
		mtMytransform.eulerAngles = new Vector3(mtMytransform.eulerAngles.x, YRotation, mtMytransform.eulerAngles.z);
	}

	/// <summary>
	/// The indicator blinks on for 0.2 s at most once every 0.6 s. The else branch covers left
	/// turns, because Idle returned earlier.
	/// </summary>
	void TurnningIndicator()
	{

		if (eAICarState == AICarStatus.RightTurn||eAICarState==AICarStatus.RightLongTurn)
		{
			if (Time.time - mfCurrentTime > mfDelayTime) 
			{
				if(_tRightShinningIndicator!=null)
				{
					_tRightShinningIndicator.gameObject.SetActive(true);
					StartCoroutine(wait1());

					mfCurrentTime = Time.time;
				}
			}
		} else {
			if (Time.time - mfCurrentTime > mfDelayTime) 
			{
				if(_tLeftShinningIndicator!=null)
				{
					_tLeftShinningIndicator.gameObject.SetActive(true);
					StartCoroutine(wait2());

					mfCurrentTime = Time.time;
				}
			}
		}
	}
	IEnumerator wait(GameObject loaded)
	{
		yield return new WaitForSeconds (0.9f);
		Destroy (loaded);

	}
	IEnumerator wait1()
	{
		yield return new WaitForSeconds (0.2f);
		_tRightShinningIndicator.gameObject.SetActive(false);
		
	}
	IEnumerator wait2()
	{
		yield return new WaitForSeconds (0.2f);
		_tLeftShinningIndicator.gameObject.SetActive(false);
		
	}


	/// <summary>
	/// generating score popp 
	/// </summary>
	private void scorePopUpGeneration()
	{
        if (ScoreHandler._instance != null)
        {

            // The spawn position is the car's viewport point, in 0–1 screen units, not its world
            // position.
            Instantiate(GamePlayHandler.instance.ScorePopUp, Camera.main.GetComponent<Camera>().WorldToViewportPoint(mtMytransform.position), GamePlayHandler.instance.ScorePopUp.transform.rotation);
            ScoreHandler._instance.CoinsScore();

            // Mission 3 counts coins only from cars named "Wood log truck".
            if (transform.gameObject.name == "Wood log truck" && PlayerPrefs.GetInt("CurrentSelectedMission") == 3)
            {
                ScoreHandler._instance.truckcoincollect++;
                print("" + ScoreHandler._instance.truckcoincollect);
            }
            // A coin taken during mission 7 while the streak is at most 10 resets it and sets the
            // flag that stops CrosscarWithOutCoin from counting.
            if (GamePlayHandler.instance.CrossVehicleWithOutCoin <= 10 && PlayerPrefs.GetInt("CurrentSelectedMission") == 7)
            {
                GamePlayHandler.instance.CrossVehicleWithOutCoin = 0;
                GamePlayHandler.instance._bCrossVehicleWithOutCoin = true;
                print("now coins" + GamePlayHandler.instance.CrossVehicleWithOutCoin);
            }
            // This is set only when ScoreHandler exists, so without it the pop-up can fire again.
            _IsOnceScore = true;
        }

	}
	private void MiniTruckUnlock()
	{
		// When NoTruckUnlock is 1, "Goods truck" is removed at start and counted like a passed
		// car.
		if (transform.gameObject.name == "Goods truck" && PlayerPrefs.GetInt("NoTruckUnlock")==1)
		{
			AIParentDestroyvar.TotalChildDestroyCount++;
            Destroy(transform.gameObject);
		}
	}

	//achievement
	private void CrosscarWithOutCoin()
	{
		// Counting stops once the flag is set. Reaching 10 stores the mission as done.
		if(GamePlayHandler.instance._bCrossVehicleWithOutCoin==false){
		GamePlayHandler.instance.CrossVehicleWithOutCoin++;
		if(GamePlayHandler.instance.CrossVehicleWithOutCoin >= 10)
		{
			PlayerPrefs.SetInt("CrossVehicleWithOutCoin",1);
			print("complete the mission");
		}
		_IsOnceScore=true;
		}
	}

}
