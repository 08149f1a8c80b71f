/*
 * Spawns a camera copy, pushes each listed StarEffect-tagged Rigidbody away from this object, and
 * destroys the object after destroyTime seconds.
 */
using UnityEngine;

public class StoneExplosion : MonoBehaviour {

	public Collider[] colliders;
	public float power ;
	public GameObject camera;
	private float startTime;
	public float destroyTime = 5;
	
	void Start () {
		Instantiate(camera);
		startTime = Time.time;
		Explosion();
	}

	void Update () {
		if (Time.time - startTime >= destroyTime) {
			Destroy(this.gameObject);
		}
		
	}
	
	void Explosion() {
		foreach (Collider hit in colliders) {
			if (hit.GetComponent<Rigidbody>()) {
				if(hit.GetComponent<Rigidbody>().transform.tag == "StarEffect"){
					print("Inside the explosion");
					// Bodies beyond the 0.05 radius get no force.
					hit.GetComponent<Rigidbody>().AddExplosionForce(power, transform.position, 0.05f, 0.05f);
				}
			}
		}
	}
}
