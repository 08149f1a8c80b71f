/*
 * Flings a dead-player body on Start, forward and up at speed 20 while spinning about X, and on
 * its first contact with a "RoadBase" collider plays the fall sound, spawns blood and stops the
 * body.
 */
using UnityEngine;

public class DiedPlayerForce : MonoBehaviour {
	
	Rigidbody mRigidBody;
	
	public GameObject BloodEffect;
	
	bool Iscollided;
	
	void Awake()
	{
		mRigidBody = GetComponent<Rigidbody>();
	}
	
	// Use this for initialization
	void Start () {
		
		mRigidBody.velocity = (Vector3.forward+Vector3.up)*20;
		mRigidBody.angularVelocity = Vector3.right *5;
	}
	
	void OnCollisionEnter(Collision other)
	{
		
		// Iscollided limits the reaction to the first road hit.
		if((!Iscollided) && (other.collider.tag == "RoadBase"))
		{
			SoundManager.instance.GameOverPlayerFall();
			// Blood is placed 0.7 units below and 1.2 units ahead of the body along its own axes.
			GameObject _gBlood = (GameObject)Instantiate(BloodEffect,transform.position+(-transform.up*0.7f)+(transform.forward*1.2f),Quaternion.identity);
			
			mRigidBody.velocity = Vector3.zero;
			mRigidBody.Sleep();
			Iscollided = true;
		}
	}
}
