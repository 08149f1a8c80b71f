/*
 * Shows the currently selected mission on a HUD. It reads the zero-based "CurrentSelectedMission"
 * preference and writes that mission's three task lines, its badge texture and its multiplier
 * labels, then marks each task as complete or not from per-task preferences. Start publishes the
 * component as the static instance and draws once, so other code can call MissionSetDisplay again
 * through instance after changing the preferences. A stored value of 10 selects the all-complete
 * case, which clears the badge and the multiplier labels and skips the completion check.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionSetHandler : MonoBehaviour {

	/// <summary>
	/// The three task labels that MissionSetDisplay rewrites for the current mission.
	/// </summary>
	public GUIText Task1;
	public GUIText Task2;
	public GUIText Task3;
	
	/// <summary>
	/// Per-task icons; MissionCompletionCheck sets each one to MissionComplete or
	/// MissionUnComplete.
	/// </summary>
	public GUITexture Task1CompletionState;
	public GUITexture Task2CompletionState;
	public GUITexture Task3CompletionState;

	public GUITexture MissionSetTexture;
	public Texture2D MissionComplete;
	public Texture2D MissionUnComplete;

	/// <summary>
	/// One badge per mission, indexed by the zero-based mission number; MissionSetDisplay reads
	/// elements 0 to 9, so this needs at least ten entries.
	/// </summary>
	public Texture2D[] CurrentMissionTexture;


	/// <summary>
	/// Optional labels: every write to them is guarded by a null check, so a scene can omit them.
	/// </summary>
	public GUIText MultiplierText;
	public GUIText CoinMultiplierText;

	/// <summary>
	/// Assigned in Start, so it holds whichever instance started last.
	/// </summary>
	public static MissionSetHandler instance;


	void Start () {
		instance = this;
		MissionSetDisplay ();
	}

	public void MissionSetDisplay(){
		// Adding 1 turns the zero-based stored index into the case label. Stored 0, which is also
		// what GetInt returns when the key is absent, selects case 1 and CurrentMissionTexture[0].
		// Values outside 0 to 10 match no case and leave the display as it was.
		switch (PlayerPrefs.GetInt ("CurrentSelectedMission") + 1) {
		case 1:
			Task1.text = "1: Reach 500 meters.";
			Task2.text = "2: Pass through 30 vehicles.";
			Task3.text = "3: Collect money from  \n 10 vehicles.";
			MissionSetTexture.texture=CurrentMissionTexture[0];
		
			if (MultiplierText != null) {
				// The multiplier label equals the mission number, so mission 4 shows "4".
				MultiplierText.text = 1.ToString ();
			}
			
			if (CoinMultiplierText != null) {
				CoinMultiplierText.text = "100";
			}
			
			MissionCompletionCheck ();
				break;
		case 2:
			Task1.text = "1: Reach 1000 metres in a \n   single ride.";
			Task2.text = "2: Pass through 50 vehicles.";
			Task3.text = "3: Collect money from 30 \n   vehicles.";
			MissionSetTexture.texture=CurrentMissionTexture[1];
			
			if (MultiplierText != null) {
				MultiplierText.text = 2.ToString ();
			}
			
			if (CoinMultiplierText != null) {
				CoinMultiplierText.text = "100";
			}
			
			MissionCompletionCheck ();
				break;
		case 3:
			Task1.text = "1: Reach 2000 metres.";
			Task2.text = "2: Use the resurrect power.";
			Task3.text = "3: Collect money from   25 \n  vehicles  in a single ride.";
			MissionSetTexture.texture=CurrentMissionTexture[2];

			if (MultiplierText != null) {
				MultiplierText.text = 3.ToString ();
			}
			
			if (CoinMultiplierText != null) {
				CoinMultiplierText.text = "100";
			}
			
			MissionCompletionCheck ();
				break;
		case 4:
			Task1.text = "1: Score 5000 in a single ride.";
			Task2.text = "2: Crash 10 times.";
			Task3.text = "3: Collect money from a truck.";
			MissionSetTexture.texture=CurrentMissionTexture[3];
			
			if (MultiplierText != null) {
				MultiplierText.text = 4.ToString ();
			}
			
			if (CoinMultiplierText != null) {
				CoinMultiplierText.text = "100";
			}
			
			MissionCompletionCheck ();
						break;
		case 5:
			Task1.text = "1: Pass through 40 vehicles \n in a single ride.";
			Task2.text = "2: Cover a total distance of \n 5000 metres.";
			Task3.text = "3: Use boost for 10 secs.";
			MissionSetTexture.texture=CurrentMissionTexture[4];

			if (MultiplierText != null) {
				MultiplierText.text = 5.ToString ();
			}
			
			if (CoinMultiplierText != null) {
				CoinMultiplierText.text = "100";
			}
			
			MissionCompletionCheck ();
						break;
		case 6:
			Task1.text = "1: Get caught by a cop.";
			Task2.text = "2: Collect 2000 coins.";
			Task3.text = "3: Use a head start.";
			MissionSetTexture.texture=CurrentMissionTexture[5];
			
			if (MultiplierText != null) {
				MultiplierText.text = 6.ToString ();
			}
			
			if (CoinMultiplierText != null) {
				CoinMultiplierText.text = "100";
			}
			
			MissionCompletionCheck ();
						break;
		case 7:
			Task1.text = "1: Evade pursuit from a cop.";
			Task2.text = "2: Get crashed when using \n  boost.";
			Task3.text = "3: Unlock the Hit-girl.";
			MissionSetTexture.texture=CurrentMissionTexture[6];
			
			if (MultiplierText != null) {
				MultiplierText.text = 7.ToString ();
			}
			
			if (CoinMultiplierText != null) {
				CoinMultiplierText.text = "100";
			}
			
			MissionCompletionCheck ();
						break;
		case 8:
			Task1.text = "1: Crash between 1000   and  \n 1200 metres.";
			Task2.text = "2: Collect total 10,0000 Score.";
			Task3.text = "3: Cross 30  vehicles  without \n  collecting coins.";
			MissionSetTexture.texture=CurrentMissionTexture[7];
			
			if (MultiplierText != null) {
				MultiplierText.text = 8.ToString ();
			}
			
			if (CoinMultiplierText != null) {
				CoinMultiplierText.text = "100";
			}
			
			MissionCompletionCheck ();
						break;
		case 9:
			Task1.text = "1: Get crashed by a truck.";
			Task2.text = "2: Cover a total distance of \n 20,000 metres.";
			Task3.text = "3: Resurrect twice in a single \n  ride.";
			MissionSetTexture.texture=CurrentMissionTexture[8];
			
			if (MultiplierText != null) {
				MultiplierText.text = 9.ToString ();
			}
			
			if (CoinMultiplierText != null) {
				CoinMultiplierText.text = "100";
			}
			
			MissionCompletionCheck ();
						break;
		case 10:
			Task1.text = "1: Score  10,0000 in a Single Ride.";
			Task2.text = "2: Get caught by police as \n Hit-girl.";
			Task3.text = "3: Drive without trucks.";
			MissionSetTexture.texture=CurrentMissionTexture[9];
			
			if (MultiplierText != null) {
				MultiplierText.text = 10.ToString ();
			}
			
			if (CoinMultiplierText != null) {
				CoinMultiplierText.text = "100";
			}
			
			MissionCompletionCheck ();
						break;
		case 11:
			// Only Task1 is rewritten here, so Task2 and Task3 keep whatever text they held
			// before.
			Task1.text = "ALL Mission Complete";
			MissionSetTexture.texture=null;
			if (MultiplierText != null) {
				MultiplierText.text = null;
			}
			if (CoinMultiplierText != null) {
				CoinMultiplierText.text = null;
			}
				break;
		
		}
	
	}

	/// <summary>
	/// A task counts as done only when its key holds exactly 1; an absent key reads 0 and shows the
	/// uncomplete icon. The keys carry no mission number, so they describe whichever mission is
	/// current.
	/// </summary>
	void MissionCompletionCheck () {
		if (PlayerPrefs.GetInt ("MissionTask1") == 1) {
			Task1CompletionState.texture = MissionComplete;
		} else {
			Task1CompletionState.texture=MissionUnComplete;
		}
		if (PlayerPrefs.GetInt ("MissionTask2") == 1) {
					Task2CompletionState.texture = MissionComplete;
				} else {
					Task2CompletionState.texture=MissionUnComplete;
				}
		if (PlayerPrefs.GetInt ("MissionTask3") == 1) {
					Task3CompletionState.texture = MissionComplete;
				} else {
					Task3CompletionState.texture=MissionUnComplete;
				}
	}
	
void MultiplierTextDisplay () {
	
}
}
