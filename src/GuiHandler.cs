using UnityEngine;

public class GuiHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI(){
		// Time.timeScale survives a scene load, so it is reset here.
		if(GUI.Button(new Rect(0,0,100,100),"Restart")){
			Application.LoadLevel(0);
			Time.timeScale = 1;
		}
	}
}
