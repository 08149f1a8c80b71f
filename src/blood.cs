using UnityEngine;

/// <summary>
/// This class only holds the player and blood position references and has no behaviour.
/// </summary>
public class blood : MonoBehaviour {

	public Transform _player;
	public Transform _bloodPostion;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
