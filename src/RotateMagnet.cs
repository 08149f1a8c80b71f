using UnityEngine;

public class RotateMagnet : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Fixed 2 degrees per frame around world Y, so the spin speed follows the frame rate.
		transform.Rotate(0,2,0, Space.World);
	}
}
