/*
 * Routes the game's audio through one shared instance that other code reaches through the static
 * field. Awake registers the instance and stores a default of sound on at first launch. Start
 * reads the saved setting and applies it through setSoundStatus. Each play method is gated on
 * soundFX and sends a clip to one of several dedicated sources. Several methods check the current
 * clip first, so repeated calls don't restart a loop.
 */
using UnityEngine;
using System;

public class SoundManager : MonoBehaviour
{
	public static SoundManager instance = null;
	public AudioSource BGMusicAudioSource;
	public AudioSource CurrentAudio;

	public AudioSource CollectableAudioSource;
	public AudioSource BGAudioSorce;
	public AudioSource PoliceCarAudioSorce;
	public AudioSource VehicleCrossAudioSorce;
	public AudioClip[] GetHighScoreClip;  

	//Music
	public AudioClip BGSound;
	public AudioClip BGMusicSound;
	public AudioClip BikeRunClip;
	public AudioClip BoostBikeClip;
	public AudioClip PoliceChessClip;
	public AudioClip PoliceIndicatorClip;
	public AudioClip VehicleCrossClip;
	public AudioClip VehicleCrossWithBoostClip;
	public AudioClip GameoverCollisionClip;
	public AudioClip GirlGameoverCollisionClip;
	public AudioClip GameoverBustedClip;
	public AudioClip GameoverPlayerFallClip;
	public AudioClip RandomVehicleHornClip;


	//Power Collectable
	public AudioClip CoinCollectableClip;
	public AudioClip[] GirlCoinCollectableClip;
	public AudioClip[] BoyCoinCollectableClip;
	public AudioClip MagnetCollectableClip;
	public AudioClip DoubbleScoreCollectableClip;   

	public bool soundFX = false;

	/// <summary>
	/// Setting the property mutes or unmutes every source at once through AudioListener.volume and
	/// saves the choice as soundon or soundoff, which Start reads back on the next launch.
	/// </summary>
	public bool setSoundStatus
	{
		set
        {
			soundFX = value;
			AudioListener.volume = (value==true)?1:0;
			string saveSoundSatus = (value==true)? "soundon":"soundoff";
			PlayerPrefs.SetString("sound", saveSoundSatus);
		}
		get
        {
			return soundFX;
		}
	}

    private void Awake()
    {
		instance = this;
		instance.enabled = true;
		// The default is written only when no setting is stored yet; Start then turns it into the
		// listener volume.
		if (PlayerPrefs.GetString("sound", string.Empty) == string.Empty)
		{
			soundFX = true;
			PlayerPrefs.SetString("sound", "soundon");
		}
	}
	void Start ()
	{
		
		string StringFX = PlayerPrefs.GetString("sound");
		if (StringFX == "soundon")
			setSoundStatus = true;
		else
			setSoundStatus = false;
	}

    public void BGMusicPlay()
    {
		if (soundFX) 
		{
			BGMusicAudioSource.clip = BGMusicSound;
			BGMusicAudioSource.GetComponent<AudioSource> ().loop = true;
			BGMusicAudioSource.Play ();
		}
    }

    public void BGMusicPlayStop()
    {
		if (soundFX) 
		{  
	        BGMusicAudioSource.Stop ();
		}
    }


	public void BGSoundPlay()
    {
		if (soundFX) {
			BGAudioSorce.clip = BGSound;
			BGAudioSorce.Play ();
			BGAudioSorce.GetComponent<AudioSource> ().loop = true;
		}
    }

	public void NorMalBikeRun()
    {
		// Comparing the current clip makes repeated calls cheap: only a switch from another clip,
		// such as the boost clip, restarts playback, here at volume 0.7 against 1 for boost.
		if (soundFX && CurrentAudio.clip != BikeRunClip) {
			CurrentAudio.clip = BikeRunClip;
			CurrentAudio.Play ();
			CurrentAudio.GetComponent<AudioSource> ().loop = true;
			CurrentAudio.volume = 0.7f;
		}
    }

    public void BoostBikeRun()
    {
		if (soundFX && CurrentAudio.clip != BoostBikeClip) {
			CurrentAudio.clip = BoostBikeClip;
			CurrentAudio.Play ();
			CurrentAudio.GetComponent<AudioSource> ().loop = true;
			CurrentAudio.volume = 1;
		}
    }

    public void GameOverSoundRun(int CurrentIndex)
    {
		if (soundFX && GameoverCollisionClip != null) {
			// Nulling these clips also resets the clip checks, so the next NorMalBikeRun,
			// PoliceChessRun or VehicleCrossWithBoostClipeRun reassigns and plays its clip.
			CurrentAudio.clip = null;
			PoliceCarAudioSorce.clip = null;
			VehicleCrossAudioSorce.clip = null;
			BGAudioSorce.clip = null;

			// Index 1 picks a collision clip by character: character 0 gets one clip and any other
			// character gets the girl clip. Index 2 picks the busted clip, and any other index
			// replays whatever clip the collectable source already holds.
			if (CurrentIndex == 1) {
				if (PlayerPrefs.GetInt("CurrentCharacter") == 0) {
					CollectableAudioSource.clip = GameoverCollisionClip;
				} else {
					CollectableAudioSource.clip = GirlGameoverCollisionClip;
				}
			} else if (CurrentIndex == 2) {
				CollectableAudioSource.clip = GameoverBustedClip;
			}
			CollectableAudioSource.Play ();
			CurrentAudio.volume = 0.5f;
		}
    }

	public void GameOverPlayerFall()
    {
		if (soundFX && GameoverCollisionClip != null) 
		{
			CollectableAudioSource.clip = GameoverPlayerFallClip;
			CollectableAudioSource.Play ();
		}
    }

    public void PoliceChessRun()
    {
		if (soundFX && PoliceCarAudioSorce.clip != PoliceChessClip) {
			PoliceCarAudioSorce.clip = PoliceChessClip;
			PoliceCarAudioSorce.Play ();
		}
    }

   
    public void PoliceIndicatorClipRun()
    {
		if (soundFX && PoliceCarAudioSorce.clip != PoliceIndicatorClip) {
			PoliceCarAudioSorce.clip = PoliceIndicatorClip;
			PoliceCarAudioSorce.Play ();
		}
    }
    public void VehicleCrossClipRun()
    {
		if (soundFX) {
			// There is no clip check here, so every call restarts the crossing clip from the
			// beginning.
			VehicleCrossAudioSorce.clip = VehicleCrossClip;
			VehicleCrossAudioSorce.Play ();  
		}
    }
    public void VehicleCrossWithBoostClipeRun()
    {
		if (soundFX && VehicleCrossAudioSorce.clip != VehicleCrossWithBoostClip) {
			VehicleCrossAudioSorce.clip = VehicleCrossWithBoostClip;
			VehicleCrossAudioSorce.Play ();
		}
    }

   
    public void CollecCoinsPlaySound()
    {
		if (soundFX) {
			// The integer Range excludes its upper bound and gives 0 to 3, so both coin clip
			// arrays need at least four entries.
			int ClipIndex = UnityEngine.Random.Range (0, 4);
			if (PlayerPrefs.GetInt("CurrentCharacter") == 0) {
				CollectableAudioSource.clip = BoyCoinCollectableClip [ClipIndex];
				CollectableAudioSource.Play ();
			} else {
				CollectableAudioSource.clip = GirlCoinCollectableClip [ClipIndex];
				CollectableAudioSource.Play ();
			}
		}
    }

	public void CollecMagnetPowerPlaySound()
    {
		if (soundFX && MagnetCollectableClip != null) 
		{
			CollectableAudioSource.clip = MagnetCollectableClip;
			CollectableAudioSource.Play ();
		}
    }

    public void HighScorePlaySound()
    {
		if (soundFX)
		{
			// GetHighScoreClip needs two entries: index 0 for character 0 and index 1 for any
			// other character.
			if (PlayerPrefs.GetInt ("CurrentCharacter") == 0) {
				CollectableAudioSource.clip = GetHighScoreClip [0];
				CollectableAudioSource.Play ();
			} else {
				CollectableAudioSource.clip = GetHighScoreClip [1];
				CollectableAudioSource.Play ();
			}
		}
    }

	public void CollectDoubbleScorePowerSound()
    {
		if (soundFX && DoubbleScoreCollectableClip != null) 
		{
			CollectableAudioSource.clip = DoubbleScoreCollectableClip;
			CollectableAudioSource.Play ();
		}
    }

	public void PoliceChessRunStop()
    {
		// Stops the police source only while it holds the chase clip, so an indicator clip keeps
		// playing.
		if (soundFX && PoliceCarAudioSorce.clip == PoliceChessClip) {
			PoliceCarAudioSorce.Stop ();
		}
    }

    public void BikeStop()
    {
		// Clears the clips without calling Stop, and only when the bike source still holds a clip.
		if (soundFX && CurrentAudio.clip != null) 
		{
			CurrentAudio.clip = null;
			PoliceCarAudioSorce.clip = null;
			VehicleCrossAudioSorce.clip = null;
			BGAudioSorce.clip = null;
		}
    }

    public void BGSoundDeActivate()
    {
        // Unlike the other methods, this runs whatever the value of soundFX.
        BGAudioSorce.clip = null;
    }
}
