/*
 * Drives the player's boost from mouse or touch input once the game has started, with separate
 * paths for normal play (CheckTutorial 1) and the tutorial (CheckTutorial 0). Holding the button
 * drains a meter, raises PlayerController._fboostSpeed toward _fBoostmaxSpeed and shows the two
 * fire renderers. Releasing, or draining the meter to _fminBoost, hides them, lowers the speed
 * back to _fBoostminSpeed and, in normal play, refills the meter. Normal play keeps spare boosters
 * in PlayerPrefs "TotalBoost" and the tutorial in "TutorialTotalBoost". Each frame the meter is
 * mapped onto the progress bar's X scale.
 */
using UnityEngine;
using UnityEngine.UI;
/******
 * It manages the Bost power of the player and its uses
 ********/ 
public class BoostController : MonoBehaviour
{

	public GameObject _gboostEffect;
	public GameObject _FireBoostRight;
	public GameObject _FireBoostLeft;
	/// <summary>
	/// Speed rates in units per second, scaled by Time.deltaTime; at 60 fps the increment adds
	/// about 1 per frame.
	/// </summary>
	public static float _fboostSpeedincrement = 60.0f;
	public static float _fBoostSpeedDecrement = 50.0f;
	public float _fmaxBoost = 100.0f;
	public GUITexture BoostTexture;
	public Texture BoostPressTexture;
	public float _fBoostDecrement = 5.0f;
	public float _fBoostincrement = 5.0f;
	public float _fBoostSpeed;
	public float _fBoostminSpeed;
	public float _fBoostmaxSpeed;
	public float _fminBoost;
	public float _fcurrentBoost;
	/// <summary>
	/// Whether the fire renderers are currently shown in normal play, so they are switched only
	/// when the state changes.
	/// </summary>
	bool _ISBoostActive;
	/// <summary>
	/// When true, Update lowers the speed (and in normal play refills the meter) every frame.
	/// </summary>
	public bool IsBoostDeActivate;
	/// <summary>
	/// Lockout flag: set once the meter runs dry during a hold and cleared only on release, so that
	/// hold cannot resume boosting.
	/// </summary>
	public bool _bistouch = false;
	public bool _bisFirstTouch;
	public PlayerController PlayerControllervar;
	
	//PROGRESS BAR SCALE
	public Transform _progressbar; 
	public float _fProgressBarmaxscale;
	public float _fProgressBarminscale;
	public static BoostController _instance;
	/// <summary>
	/// Set only after 10 seconds of total boosting while mission 4 is selected.
	/// </summary>
	public bool _bIsBoostUsed = false;
	public float _fIsboostUserTimer =0;
	public float _fTutorialProgressBarmaxscale;
	public float _fTutorialProgressBarminscale;
	public float _fTutorialCurrentBoost;

	void Awake()
	{
		// Static instance for other scripts; it is replaced by whichever BoostController wakes
		// last.
		_instance = this;
	}

	// Use this for initialization
	void Start ()
	{
		_fIsboostUserTimer = 0;
		InIt ();
		_FireBoostRight.GetComponent<Renderer>().enabled = false;
		_FireBoostLeft.GetComponent<Renderer>().enabled = false;
	}
	// Update is called once per frame
	void Update ()
	{
		
		// Normal play: uses _fcurrentBoost and the "TotalBoost" store.
		if(GamePlayHandler.instance._IsgameStart == true && TutorialManager.instance.CheckTutorial == 1)
		{
			 BoostDisplay();
			// Starts the boost animation on the press only if the meter is above minimum, no
			// lockout is active and it isn't already playing.
			if(Input.GetMouseButtonDown(0)&&( _bistouch == false) && (_fcurrentBoost > _fminBoost)&&(!PlayerAnimationHandler.instance.PlayerAnimation.IsPlaying("Boost")))
			{
				PlayerAnimationHandler.instance.BoostAnimation();
			}
			
			
			if (Input.GetMouseButton (0)) 
			{
				IsBoostDeActivate = false;
				// Boosting needs both a non-empty meter and no lockout; otherwise the frame falls
				// into the recovery branch below.
				if ((_fcurrentBoost > _fminBoost) &&(_bistouch == false)) 
				{
					
				
				if(_ISBoostActive == false)
				{
					_FireBoostRight.GetComponent<Renderer>().enabled = true;
					_FireBoostLeft.GetComponent<Renderer>().enabled = true;
					_ISBoostActive = true;
				}
				
				SpeedIncrement ();
				ISboostUsedCheck ();
				BoostDecrement ();
				SoundManager.instance.BoostBikeRun();
				} else 
				{
					// BoostForIdle runs only on the first locked-out frame, since _bistouch is set
					// right after.
					if(_bistouch == false)
					{
						PlayerAnimationHandler.instance.BoostForIdle();
					}
					_bistouch = true;
					if(_ISBoostActive == true)
					{	_FireBoostRight.GetComponent<Renderer>().enabled = false;
						_FireBoostLeft.GetComponent<Renderer>().enabled = false;
						_ISBoostActive = false;
					}
					
					SpeedDecrement ();
					BoostIncrement ();
					SoundManager.instance.NorMalBikeRun();
				}
				
			}
			
			
			
			// Recovery after release starts only if the meter is still above minimum; the lockout
			// is cleared either way.
			if (Input.GetMouseButtonUp (0)) 
			{
				if(PlayerAnimationHandler.instance.PlayerAnimation.IsPlaying("BoostIdle") == false)
				{
					PlayerAnimationHandler.instance.BoostForIdle();
				}
				if(_fcurrentBoost >_fminBoost)
				{
					IsBoostDeActivate = true;

				}
				_bistouch = false;
				SoundManager.instance.NorMalBikeRun();
				
			}
			
			// Runs in the release frame too and on every following frame until the button is held
			// again.
			if (IsBoostDeActivate) 
			{
					
				_FireBoostRight.GetComponent<Renderer>().enabled = false;
				_FireBoostLeft.GetComponent<Renderer>().enabled = false;
				_ISBoostActive =false;
				SpeedDecrement ();
				BoostIncrement ();
			}
		}
		else if(GamePlayHandler.instance._IsgameStart == true && TutorialManager.instance.CheckTutorial == 0)
		{
			// Tutorial mode: input is ignored until Tutorial2Finished, and the tutorial meter
			// starts at 50.
			BoostDisplay1();
			if(TutorialManager.instance.Tutorial2Finished == true)
			{
				if(Input.GetMouseButtonDown(0)&&( _bistouch == false) && (_fTutorialCurrentBoost > _fminBoost)&&(!PlayerAnimationHandler.instance.PlayerAnimation.IsPlaying("Boost")))
				{
					PlayerAnimationHandler.instance.BoostAnimation();
				}
				if (Input.GetMouseButton (0)) 
				{
					IsBoostDeActivate = false;
					if ((_fTutorialCurrentBoost > _fminBoost) &&(_bistouch == false)) 
					{
						
						
						// Unlike normal play, the renderers are set every held frame without the
						// _ISBoostActive guard.
						_FireBoostRight.GetComponent<Renderer>().enabled = true;
						_FireBoostLeft.GetComponent<Renderer>().enabled = true;
						
						
						SpeedIncrement ();
						BoostDecrement1 ();
						SoundManager.instance.BoostBikeRun();
					} else 
					{
						if(_bistouch == false)
						{
							PlayerAnimationHandler.instance.BoostForIdle();
						}
						_bistouch = true;
		
						_FireBoostRight.GetComponent<Renderer>().enabled = false;
						_FireBoostLeft.GetComponent<Renderer>().enabled = false;
						
						SoundManager.instance.NorMalBikeRun();
					}
					if(TutorialManager.instance.Tutorial3Finished == false)
					{
						// The tutorial meter starts at 50 and drains at _fBoostDecrement per
						// second, so with the default 5 this triggers after about 2 seconds of
						// boosting.
						if(_fTutorialCurrentBoost <= 40)
						{
							TutorialManager.instance.Tutorial3Finished = true;
							TutorialManager.instance.TutorialHandler();
						}
					}
					
				}
				
				
				
				if (Input.GetMouseButtonUp (0))
				{
					if(PlayerAnimationHandler.instance.PlayerAnimation.IsPlaying("BoostIdle") == false)
					{
						PlayerAnimationHandler.instance.BoostForIdle();
					}
					if(_fTutorialCurrentBoost > _fminBoost)
					{
						IsBoostDeActivate = true;
					}
					
					_bistouch = false;
					SoundManager.instance.NorMalBikeRun();
					
				}
				
				// In the tutorial only the speed recovers here; the tutorial meter is not
				// refilled.
				if (IsBoostDeActivate) 
				{
					
					_FireBoostRight.GetComponent<Renderer>().enabled = false;
					_FireBoostLeft.GetComponent<Renderer>().enabled = false;
			
					SpeedDecrement ();

				}
			}
		}
	}
	
	
	/// <summary>
	/// Called from Start; public so the boost can be reset later. Leaves IsBoostDeActivate true so
	/// play starts in the recovering state.
	/// </summary>
	public void InIt ()
	{
		_fTutorialCurrentBoost =50.0f;
		IsBoostDeActivate = true;
		PlayerControllervar._fboostSpeed = _fBoostminSpeed;
		// The meter takes its value from GamePlayHandler.SaveData under the key "currentboost",
		// passing the current value.
		_fcurrentBoost = GamePlayHandler.SaveData ("currentboost", _fcurrentBoost, true);
		_ISBoostActive = false;
		// Reactivates the fire objects in case OnBoostDeactivate hid them, while keeping their
		// renderers off until boosting.
		_FireBoostRight.SetActive(true);
		_FireBoostLeft.SetActive(true);
		_FireBoostRight.GetComponent<Renderer>().enabled = false;
		_FireBoostLeft.GetComponent<Renderer>().enabled = false;
		_gboostEffect.SetActive (false);
	}
	
	/// <summary>
	/// Hides the fire objects and boost effect entirely and sets the recovery flag, so Update keeps
	/// lowering the speed.
	/// </summary>
	public void OnBoostDeactivate()
	{
		_FireBoostRight.SetActive(false);
		_FireBoostLeft.SetActive(false);
		_FireBoostRight.GetComponent<Renderer>().enabled = false;
		_FireBoostLeft.GetComponent<Renderer>().enabled = false;
			
		_gboostEffect.SetActive (false);
		IsBoostDeActivate = true;
	}
	/// <summary>
	/// Only reactivates the fire objects; their renderers stay as Update last set them.
	/// </summary>
	public void OnResurrect()
	{
		_FireBoostRight.SetActive(true);
		_FireBoostLeft.SetActive(true);
	}
	void SpeedIncrement ()
	{
		PlayerControllervar._fboostSpeed += Time.deltaTime * _fboostSpeedincrement;
		// Caps the speed at _fBoostmaxSpeed.
		if (PlayerControllervar._fboostSpeed > _fBoostmaxSpeed) {
			PlayerControllervar._fboostSpeed = _fBoostmaxSpeed;
		}
		Mathf.Clamp (PlayerControllervar._fboostSpeed, 0, _fBoostmaxSpeed);
	}
	void SpeedDecrement ()
	{
		PlayerControllervar._fboostSpeed -= Time.deltaTime * _fBoostSpeedDecrement;
		// Floors the speed at _fBoostminSpeed.
		if (PlayerControllervar._fboostSpeed < _fBoostminSpeed) {
			PlayerControllervar._fboostSpeed = _fBoostminSpeed;
		}
		Mathf.Clamp (PlayerControllervar._fboostSpeed, 0, _fBoostmaxSpeed);
	}
	void BoostDecrement ()
	{
		// An empty meter uses one stored booster and refills to the maximum; with none stored it
		// stops at zero.
		_fcurrentBoost -= Time.deltaTime * _fBoostDecrement;
		if (_fcurrentBoost < _fminBoost) {
			if(PlayerPrefs.GetInt("TotalBoost") > 0)
			{
				int _ibosterNumber = PlayerPrefs.GetInt("TotalBoost");

				_ibosterNumber = _ibosterNumber-1;

				PlayerPrefs.SetInt("TotalBoost",_ibosterNumber);
			
				_fcurrentBoost = _fmaxBoost;

			}
		}
		// Keeps the meter within 0 to _fmaxBoost whichever branch ran.
		_fcurrentBoost = Mathf.Clamp (_fcurrentBoost, 0, _fmaxBoost);
	}
	void BoostIncrement ()
	{
		_fcurrentBoost += Time.deltaTime * _fBoostincrement;
		// A full meter banks one booster into "TotalBoost" and restarts at _fminBoost; with the
		// default rate of 5 per second, refilling from 0 to 100 takes 20 seconds.
		if (_fcurrentBoost > _fmaxBoost) {
			int _ibosterNumber = PlayerPrefs.GetInt("TotalBoost");
			
			_ibosterNumber = _ibosterNumber+1;
			
			PlayerPrefs.SetInt("TotalBoost",_ibosterNumber);
			_fcurrentBoost = _fminBoost;
		}
		Mathf.Clamp (_fcurrentBoost, 0, _fmaxBoost);
	}
	
	void BoostDisplay()
	{
		// Linear map of the meter onto the bar scale: e.g. bar 0.2 to 1.0, meter 0 to 100, current
		// 50 gives 0.8*50/100+0.2 = 0.6.
		float _fscaley = ((_fProgressBarmaxscale-_fProgressBarminscale)*(_fcurrentBoost-_fminBoost)/(_fmaxBoost-_fminBoost))+_fProgressBarminscale;
		_progressbar.localScale = new Vector3(_fscaley,_progressbar.localScale.y,_progressbar.localScale.z);
	}
	
	void ISboostUsedCheck()
	{
		// The timer sums boosting time across holds and is reset only in Start.
		if(PlayerPrefs.GetInt("CurrentSelectedMission") ==4)
		{
			_fIsboostUserTimer+=Time.deltaTime;
			if(_fIsboostUserTimer >=10)
				_bIsBoostUsed =true;
		}
	}
	
	void BoostDisplay1()
	{
		// Same mapping as BoostDisplay but with the tutorial meter and tutorial bar scale limits.
		float _fscaley = ((_fTutorialProgressBarmaxscale-_fTutorialProgressBarminscale)*(_fTutorialCurrentBoost-_fminBoost)/(_fmaxBoost-_fminBoost))+_fTutorialProgressBarminscale;
		_progressbar.localScale = new Vector3(_fscaley,_progressbar.localScale.y,_progressbar.localScale.z);
	}
	
	void BoostDecrement1 ()
	{
		_fTutorialCurrentBoost -= Time.deltaTime * _fBoostDecrement;
		if (_fTutorialCurrentBoost < _fminBoost) {
			if(PlayerPrefs.GetInt("TutorialTotalBoost") > 0)
			{
				int _ibosterNumber = PlayerPrefs.GetInt("TutorialTotalBoost");

				_ibosterNumber = _ibosterNumber-1;

				PlayerPrefs.SetInt("TutorialTotalBoost",_ibosterNumber);
			
				_fTutorialCurrentBoost = _fmaxBoost;

			}
		}
		_fTutorialCurrentBoost = Mathf.Clamp (_fTutorialCurrentBoost, 0, _fmaxBoost);
	}
	void BoostIncrement1 ()
	{
		_fTutorialCurrentBoost += Time.deltaTime * _fBoostincrement;
		if (_fTutorialCurrentBoost > _fmaxBoost) {
			int _ibosterNumber = PlayerPrefs.GetInt("TutorialTotalBoost");
			
			_ibosterNumber = _ibosterNumber+1;
			
			PlayerPrefs.SetInt("TutorialTotalBoost",_ibosterNumber);
			_fTutorialCurrentBoost = _fminBoost;
		}
		Mathf.Clamp (_fTutorialCurrentBoost, 0, _fmaxBoost);
	}
}
