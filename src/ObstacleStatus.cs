/*
 * Destroys its own object once it falls behind the camera on z, which is found by name in Start;
 * DeleteObject destroys it at once.
 */
using UnityEngine;

public class ObstacleStatus : MonoBehaviour {

	private  Transform mainCamera;
	private Transform myTransform;

	public	static  ObstacleStatus insatnce;
	void Start () {
		mainCamera = GameObject.Find("Main Camera").transform;

		myTransform=transform;

	}
	
	// Update is called once per frame
	void Update () {
		if(myTransform.position.z<mainCamera.position.z)
		{
		Destroy(gameObject);
		}

	}

	public void DeleteObject()
	{

		Destroy(gameObject);

	}
}
