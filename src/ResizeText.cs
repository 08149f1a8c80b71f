/*
 * Scales this GUIText's font size by screen width over 333, rounding up.
 */
using UnityEngine;

public class ResizeText : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
				GetComponent<GUIText> ().fontSize = (int)Mathf.Ceil (GetComponent<GUIText> ().fontSize * (Screen.width / 333f));
	}
}
