/*
 * Fills a fixed 30-label local high-score table once on start from stored prefs. Labels 0 to 9 get
 * the names stored under "User0" to "User9", labels 10 to 19 get their scores, and labels 20 to 29
 * get their rank numbers.
 */
using UnityEngine;

public class LocalScoreGUITextManager : MonoBehaviour {
	public GUIText[] DisplayText;

	// Use this for initialization
    void Start()
    {
	    DisplayText[0].text = PlayerPrefs.GetString("User" + 0.ToString());
	    DisplayText[1].text = PlayerPrefs.GetString("User" + 1.ToString());
	    DisplayText[2].text = PlayerPrefs.GetString("User" + 2.ToString());
	    DisplayText[3].text = PlayerPrefs.GetString("User" + 3.ToString());
	    DisplayText[4].text = PlayerPrefs.GetString("User" + 4.ToString());

	    DisplayText[5].text = PlayerPrefs.GetString("User" + 5.ToString());
	    DisplayText[6].text = PlayerPrefs.GetString("User" + 6.ToString());
	    DisplayText[7].text = PlayerPrefs.GetString("User" + 7.ToString());
	    DisplayText[8].text = PlayerPrefs.GetString("User" + 8.ToString());
	    DisplayText[9].text = PlayerPrefs.GetString("User" + 9.ToString());
        for (int i = 0; i < 10; i++)
        {
            // A zero or unset score blanks both the score and the rank: if "User3score" is 0,
            // labels 13 and 23 show a space; otherwise label 23 shows "4".
            if (PlayerPrefs.GetInt("User" + i + "score") == 0)
            {
                DisplayText[10 + i].text = " ";
                DisplayText[20 + i].text = " ";
            }
            else
            {
                DisplayText[10 + i].text = PlayerPrefs.GetInt("User" + i + "score").ToString();
                DisplayText[20 + i].text = (i + 1).ToString();
            }
        }

    }
}
