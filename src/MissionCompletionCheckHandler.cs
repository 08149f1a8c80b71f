/*
 * Holds three GUITexture slots for task states; Start and Update do nothing.
 */
using UnityEngine;

public class MissionCompletionCheckHandler : MonoBehaviour {

    public GUITexture Task1CompletionState, Task2CompletionState, Task3CompletionState;
    
    void Start () {
	
	}
	
	void Update () {
	}
}
