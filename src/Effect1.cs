/*
 * Holds back every child particle system for the first frame: emission is switched off in Awake,
 * then turned on and played one frame later.
 */
using UnityEngine;
using System.Collections;

public class Effect1 : MonoBehaviour {
	private ParticleSystem[] systems;
	
	void Awake() 
	{
		systems = GetComponentsInChildren<ParticleSystem>();
		
		foreach (ParticleSystem system in systems) {
			system.enableEmission = false;
		}
		
		StartCoroutine("WaitFrame");
	}
	
	IEnumerator WaitFrame() 
	{
		yield return null;
		
		foreach (ParticleSystem system in systems) {
			system.enableEmission = true;
			system.Play(true);
		}
	}
}
