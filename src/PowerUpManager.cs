/*
 * Spawns power-ups on traffic patterns, one at a time. Update hands a newly loaded pattern from
 * ObstacleCreation to CreatePowerUp once GDelayTime seconds have passed since StartTime.
 * CreatePowerUp spawns something only if the player has no power-up running, and a spawn restarts
 * the timer.
 */
using UnityEngine;

public class PowerUpManager : MonoBehaviour {

	public PlayerController playerControllervar;
	
	public GameObject CoinPullerPower;
	public GameObject DoubbleScorePower;
	public float StartTime;
	float GDelayTime = 15;
	GameObject mLastPattern;
	// Use this for initialization
	void Start () {
		
		// StartTime is set only when a Player object is found.
		if(GameObject.Find("Player")!=null){
		playerControllervar = GameObject.Find("Player").GetComponent<PlayerController>();
		StartTime = Time.time;
		}
		
	
	}
	
	// While a ride runs, the first traffic pattern loaded once GDelayTime seconds have passed
	// carries a power-up, placed as the pattern spawns ahead of the rider.
	void Update () {
		GameObject pattern = ObstacleCreation.instance.loadedpattern;
		if(GamePlayHandler.instance._IsgameStart && pattern != null && pattern != mLastPattern && Time.time - StartTime >= GDelayTime)
		{
			CreatePowerUp(pattern.transform);
		}
		// Remembering the last pattern makes each loaded pattern count once, even across frames
		// where nothing spawned.
		mLastPattern = pattern;
	}

	/// <summary>
	/// Random.Range(1,3) on integers gives 1 or 2, so each kind is equally likely. The spawn is
	/// parented to the pattern so it moves with it. While a power-up runs nothing spawns and
	/// StartTime stays unchanged, so the next new pattern is tried again.
	/// </summary>
	public void CreatePowerUp(Transform CreationPoint)
	{
		if(playerControllervar.runningPowerup == PlayerController.PowerUp.None)
		{
			GameObject powerPowerObject = null;
			switch(Random.Range(1,3))
			{
			case 1:
				
				powerPowerObject = (GameObject)Instantiate(CoinPullerPower,CreationPoint.position,CoinPullerPower.transform.rotation);
				powerPowerObject.transform.parent = CreationPoint;
				StartTime = Time.time;
				break;
				
				case 2:
				
				powerPowerObject = (GameObject)Instantiate(DoubbleScorePower,CreationPoint.position,DoubbleScorePower.transform.rotation);
				powerPowerObject.transform.parent = CreationPoint;
				StartTime = Time.time;
				break;
			}
		}
	}
		/// <summary>
		/// Restarts the delay before the next power-up can appear.
		/// </summary>
		public void InIt()
	{
		StartTime = Time.time;

	}
}
