using UnityEngine;

public class DiedPlayerScript : MonoBehaviour {

	// Use this for initialization
	void Awake () {

	}
	
	void Start()
	{
		// Turns the body 90 degrees about Z so it lies on its side.
		transform.Rotate(0,0,90);	
	}
	// Update is called once per frame
	void Update () {
		
	}
}
