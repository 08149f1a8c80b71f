/*
 * Fills a mission list screen from the zero-based "CurrentSelectedMission" preference. Every
 * mission up to and including the stored index gets its three task lines, and each later mission
 * gets the lock image instead. Then every mission before the stored index gets the completed
 * texture. Both steps run once in Start, so the screen reflects the preference as it stood when
 * this object started.
 */
using UnityEngine;
using UnityEngine.UI;
public class MissionSubScreenTextDisplay : MonoBehaviour {

	/// <summary>
	/// Holds three labels per mission in order, so zero-based mission n uses elements 3n to 3n+2;
	/// the last block writes element 29, so thirty labels are needed.
	/// </summary>
	public GUIText[] DisplayText;
	public Texture MissionCompleteTexture;
	public Texture MissionUnCompleteTexture;
	/// <summary>
	/// Completion badges, indexed by zero-based mission number.
	/// </summary>
	public GUITexture[] Mission;
	/// <summary>
	/// Lock overlays, indexed by zero-based mission number; element 9 is written, so ten are
	/// needed.
	/// </summary>
	public GUITexture[] MissionLockCheck;
	public Texture MissionLockImg;
	// Use this for initialization
	void Start () {
		MissionDisplay ();
		MissionCompletionCheckHandler ();
	}
	void MissionDisplay () {
	
		// Each block compares the stored index with its own zero-based position. For example, a
		// stored 2 writes the text for missions 0, 1 and 2 and locks missions 3 to 9. A stored 0
		// or an absent key still unlocks the first mission, so that one is locked only when the
		// value is negative.
		if (PlayerPrefs.GetInt ("CurrentSelectedMission") >= 0) {
			DisplayText [0].text ="1: Reach 500 meters.".ToString();
			DisplayText [1].text = "2: Pass through 30 vehicles.".ToString();
			DisplayText [2].text = "3: Collect money from  \n 10 vehicles.".ToString();
		}
		else
		{
			MissionLockCheck[0].texture=MissionLockImg;
		}
		if (PlayerPrefs.GetInt ("CurrentSelectedMission") >= 1) {
			DisplayText [3].text = "1: Reach 1000 metres in a \n   single ride.".ToString();
			DisplayText [4].text = "2: Pass through 50 vehicles.".ToString();
			DisplayText [5].text = "3: Collect money from 30 \n   vehicles.".ToString();
		}
		else
		{
			MissionLockCheck[1].texture=MissionLockImg;
		}
		if (PlayerPrefs.GetInt ("CurrentSelectedMission") >= 2) {
			DisplayText [6].text = "1: Reach 2000 metres.".ToString();
			DisplayText [7].text = "2: Use the resurrect power.".ToString();
			DisplayText [8].text = "3: Collect money from   25 \n  vehicles  in a single ride.".ToString();
		}
		else
		{
			MissionLockCheck[2].texture=MissionLockImg;
		}
		if (PlayerPrefs.GetInt ("CurrentSelectedMission") >= 3) {
			DisplayText [9].text = "1: Score 5000 in a single ride.".ToString();
			DisplayText [10].text = "2: Crash 10 times.".ToString();
			DisplayText [11].text = "3: Collect money from a truck.".ToString();
					}
		else
		{
			MissionLockCheck[3].texture=MissionLockImg;
		}
		if (PlayerPrefs.GetInt ("CurrentSelectedMission") >= 4) {
			DisplayText [12].text = "1: Pass through 40 vehicles \n in a single ride.".ToString();
			DisplayText [13].text = "2: Cover a total distance of \n 5000 metres.".ToString();
			DisplayText [14].text = "3: Use boost for 10 secs.".ToString();
					}
		else
		{
			MissionLockCheck[4].texture=MissionLockImg;
		}
		if (PlayerPrefs.GetInt ("CurrentSelectedMission") >= 5) {
			DisplayText [15].text = "1: Get caught by a cop.".ToString();
			DisplayText [16].text = "2: Collect  2000 coins.".ToString();
			DisplayText [17].text = "3: Use a head start.".ToString();
					}
		else
		{
			MissionLockCheck[5].texture=MissionLockImg;
		}
		if (PlayerPrefs.GetInt ("CurrentSelectedMission") >=6) {
			DisplayText [18].text = "1: Evade pursuit from a cop.".ToString();
			DisplayText [19].text = "2: Get crashed when using \n  boost.".ToString();
			DisplayText [20].text = "3: Unlock the Hit-girl.".ToString();
					}
		else
		{
			MissionLockCheck[6].texture=MissionLockImg;
		}
		if (PlayerPrefs.GetInt ("CurrentSelectedMission") >= 7) {
			DisplayText [21].text = "1: Crash between 1000   and  \n 1200 metres.".ToString();
			DisplayText [22].text = "2:Collect total 10,0000 Score.".ToString();
			DisplayText [23].text = "3: Cross 30  vehicles  without \n  collecting coins.".ToString();
					}
		else
		{
			MissionLockCheck[7].texture=MissionLockImg;
		}
		if (PlayerPrefs.GetInt ("CurrentSelectedMission") >= 8) {
			DisplayText [24].text = "1: Get crashed by a truck.".ToString();
			DisplayText [25].text = "2: Cover a total distance of \n 20,000 metres.".ToString();
			DisplayText [26].text = "3: Resurrect twice in a single \n  ride.".ToString();
					}
		else
		{
			MissionLockCheck[8].texture=MissionLockImg;
		}
		if (PlayerPrefs.GetInt ("CurrentSelectedMission") >= 9) {
			DisplayText [27].text = "1: Score  10,0000 in a Single Ride.".ToString();
			DisplayText [28].text = "2: Get caught by police as \n Hit-girl.".ToString();
			DisplayText [29].text = "3: Drive without trucks.".ToString();
					}
		else
		{
			MissionLockCheck[9].texture=MissionLockImg;
		}
	}

	void MissionCompletionCheckHandler () {
		// Missions strictly before the current one count as finished: a stored 3 marks Mission[0]
		// to Mission[2], and a stored 0 marks none. The loop takes its bound only from the
		// preference, so the stored value must not exceed Mission.Length.
		int count = PlayerPrefs.GetInt ("CurrentSelectedMission");
				for (int index=0; index< count; index++) {
						Mission [index].texture = MissionCompleteTexture;
				}
	}
}
