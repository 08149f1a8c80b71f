using UnityEngine;

public class DailyBonusEffectHandler : MonoBehaviour {

	public GameObject mcam;
	public float StartTime;
	public float Delaytime;
	
	// Use this for initialization
	void Start () {
		StartTime = Time.time;
		Instantiate(mcam);
	}
	
	// Update is called once per frame
	void Update () {
	
		// After Delaytime seconds, removes the spawned camera clone and this object.
		if(Time.time-StartTime >= Delaytime)
		{
			Destroy(GameObject.Find("Camera 1(Clone)"));
			Destroy(transform.gameObject);
		}
	}
}
