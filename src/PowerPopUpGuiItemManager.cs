using UnityEngine;

/// <summary>
/// Only runs the base Init on start.
/// </summary>
public class PowerPopUpGuiItemManager : GUIItemsManager {

	// Use this for initialization
	void Start () {
		Init();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
