using UnityEngine;

public class DestroyObjectScript : MonoBehaviour {
	
	public float StartTime;
	public float DelayTime;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Counts up from the value set in the inspector; a start above the delay destroys the
		// object on its first frame.
		StartTime += Time.deltaTime;
		if(StartTime > DelayTime)
		{
			Destroy(transform.gameObject);
		}
	}
}
