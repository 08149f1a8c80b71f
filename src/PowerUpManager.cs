using UnityEngine;

public class PowerUpManager : MonoBehaviour {

	public PlayerController playerControllervar;
	
	public GameObject CoinPullerPower;
	public GameObject DoubbleScorePower;
	public float StartTime;
	float GDelayTime = 15;
	// Use this for initialization
	void Start () {
		
		if(GameObject.Find("Player")!=null){
		playerControllervar = GameObject.Find("Player").GetComponent<PlayerController>();
		StartTime = Time.time;
		}
		
	
	}
	
	// While a ride runs, a power-up is offered every GDelayTime seconds at the traffic pattern
	// being spawned.
	void Update () {
		if(GamePlayHandler.instance._IsgameStart && ObstacleCreation.instance.loadedpattern != null && Time.time - StartTime >= GDelayTime)
		{
			CreatePowerUp(ObstacleCreation.instance.loadedpattern.transform);
		}
	}

	/// <summary>
	/// New power-ups appear only while none is running. Random.Range with ints excludes the upper
	/// bound, so 1 or 2 is picked with equal odds.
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
		public void InIt()
	{
		StartTime = Time.time;

	}
}
