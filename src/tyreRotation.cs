/*
 * Spins the object about its local negative x axis at rotationSpeed degrees per second.
 */
using UnityEngine;

public class tyreRotation : MonoBehaviour {

	public float rotationSpeed;
	private Transform myTransform;
	void Start () {
		myTransform=transform;
	}

	void Update()
	{
		myTransform.Rotate (-Vector3.right*rotationSpeed*Time.deltaTime);
	}
}
