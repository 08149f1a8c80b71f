using UnityEngine;

public class changefontSize : MonoBehaviour {

	public GUIText _t1;

	// Use this for initialization
	void Start () {
		// Turns a font size designed for a 480-pixel-high screen into pixels for this screen.
		transform.GetComponent<GUIText>().fontSize = GetHeight(_currentfontSize);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	int GetHeight(float value)
	{
		
		// With value 24 on a 960-pixel-high screen: 24*100/480 = 5 percent, giving 48.
		float _percentage = ((value*100)/480.0f);
		
		return (int)((Screen.height*_percentage)/100.0f);
	}
	
	public int _currentfontSize;
}
