/*
 * Pulses the object's X and Y scale between two targets derived from its starting scale, moving
 * 0.1 units per second and keeping Z unchanged; the first zoom-in target is set 0.1 seconds after
 * Start.
 */
using UnityEngine;
using System.Collections;

public class Zooming : MonoBehaviour {

	private Vector3 targetValue;
	private Vector3 currentValue;
	private float speed = 0.1f;
	// Use this for initialization
	void Start () {
		currentValue = transform.localScale;
		StartCoroutine (StartAction (0.1f));
	}
	
	// Update is called once per frame
	void Update () {
		transform.localScale =  new Vector3(Mathf.MoveTowards(transform.localScale.x,targetValue.x,speed*Time.deltaTime),Mathf.MoveTowards(transform.localScale.y,targetValue.y,speed*Time.deltaTime),transform.localScale.z);
		// On reaching the target, a target above the start switches to zoom out, otherwise to zoom
		// in.
		if(transform.localScale.x == targetValue.x)
		{
			if(targetValue.x > currentValue.x)
				ZoomOut();
			else
				ZoomIn();
		}
	}

	void ZoomIn()
	{
		// E.g. from scale (1,1,1) the zoom-in target is about (1.059, 1.133) and the zoom-out
		// target about (0.882, 0.733).
		targetValue = currentValue + new Vector3(currentValue.x/17,currentValue.y/7.5f,currentValue.z);
	}

	void ZoomOut()
	{
		targetValue = currentValue - new Vector3(currentValue.x/8.5f,currentValue.y/3.75f,currentValue.z);
	}

	IEnumerator StartAction(float time)
	{	
		yield return new WaitForSeconds (time);
		ZoomIn ();
	}
}
