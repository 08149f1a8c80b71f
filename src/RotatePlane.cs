using UnityEngine;

public class RotatePlane : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Fixed 2 degrees per frame around world Z, so the spin speed follows the frame rate.
		transform.Rotate(0,0,2, Space.World);
	}
}
