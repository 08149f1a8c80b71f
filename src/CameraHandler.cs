using UnityEngine;

/// <summary>
/// Follows the target only along z, keeping the starting z gap. x and y stay where the camera was
/// placed.
/// </summary>
public class CameraHandler : MonoBehaviour {
	public Transform target;//gameobject which is to be follow
	private Transform myTransform;//transform of the game object
	public float distance;//distence between player and gameobject
	public float height;//height between player y position and gameobject

	void Start() 
	{
		myTransform=transform;
		 
		// The offsets are absolute values, so the camera always sits distance behind the target on
		// z.
		distance=Mathf.Abs(target.position.z-myTransform.position.z);
		 height=Mathf.Abs(target.position.y-myTransform.position.y);

		myTransform.position = new Vector3(myTransform.position.x,
		                                 myTransform.position.y,
		                                   target.position.z- distance);
	}
	
	void Update() 
	{
		// Update checks for a null target, but Start and init do not.
		if(target!=null)
		{
			myTransform.position = new Vector3(myTransform.position.x,
			                                 myTransform.position.y,
			                                   target.position.z- distance);
		}
	}

	/// <summary>
	/// this function is to mannage the camera
	/// </summary>
	public void init()
	{

		myTransform.position = new Vector3(myTransform.position.x,
		                                 myTransform.position.y,
		                                   target.position.z- distance);
	}
}
