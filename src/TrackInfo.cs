using UnityEngine;

/// <summary>
/// Holds one track's loop count and progress, reference points and state.
/// </summary>
[System.Serializable]
public class TrackInfo {

    /*
     	* 1. Track Name 
     	* 2. Track Gameobject
     	* 3. Total Loops  In This Tracks
     	* 4. CurrentState Of The Loop In Track
     	* 5. Track Refernce Position 
     	* 6. Obstacle Creation Reference Position
     	* 7. State Of The Track 
     */

	public string trackName;
	public GameObject track;
	public int totalLoops;
	public float currentLoop;
	public Transform trackRefPoint;
	public Transform obstacleCreatPoint;
	/// <summary>
	/// new trackState() is 0, so a track starts as IDLE.
	/// </summary>
	public trackState state = new trackState ();

	public enum trackState
	{
		IDLE=0,
		ACTIVE=1,

	}



}
