using UnityEngine;

/// <summary>
/// Empty component; attaching it has no runtime effect.
/// </summary>
public class handler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
}
