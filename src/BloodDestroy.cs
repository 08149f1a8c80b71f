using UnityEngine;

/// <summary>
/// Destroys this object two seconds after its Start.
/// </summary>
public class BloodDestroy : MonoBehaviour {

	public float StartTime;
	// Use this for initialization
	void Start () {

		StartTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {

		if(Time.time-StartTime >= 2)
		{
			Destroy(transform.gameObject);
		}
	}
}
