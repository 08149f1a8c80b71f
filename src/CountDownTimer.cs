/*
 * Runs a one-second countdown from 3 that shows 2 and 1 in Gui1, then sets IsgameStart and enables
 * every MonoBehaviour on the object named Player before disabling itself.
 */
using UnityEngine;

public class CountDownTimer : MonoBehaviour {
	private float CountDowncurrentTime;
	private GameObject player;
	private MonoBehaviour[] scripts;
	private float Count = 3;
	public GUIText Gui1;
	public bool IsgameStart;

	// Use this for initialization
	void Awake () {
		IsgameStart = false;
		player = GameObject.Find("Player");
		scripts = player.GetComponents<MonoBehaviour>();


	}

	// Use this for initialization
	void Start () {
		CountDowncurrentTime = Time.time;

	}

	// Update is called once per frame
	void Update () {
		// Each elapsed second lowers Count by one, so the label reads 2, then 1, then blank at 0.
		if (Time.time - CountDowncurrentTime > 1f && Count >= 0) {
			Count--;
			if (Count != 0)
			{
				Gui1.text = "" + Count.ToString();
			} 
			else
			{
				Gui1.text = "" ;
			}
			CountDowncurrentTime = Time.time;
		}

		if(Count == 0)
		{
			IsgameStart = true;

			for (var i = 0; i < scripts.Length; i++) {

				scripts[i].enabled = true;
			}
			enabled = false;
		}
		




	}
}
