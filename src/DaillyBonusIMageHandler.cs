/*
 * On start, highlights the current day in a row of daily bonus day images. The index stored under
 * "DailyBonusDayCount" picks the one image that gets a selected texture, and every other image
 * gets the normal texture at its own index. For index 4, the stored "Day5Bonus" option picks which
 * of the two BoostDay5SelectedTexture entries is shown and what Day5TextDisplay reads.
 */
using UnityEngine;
using System.Collections.Generic;

public class DaillyBonusIMageHandler : MonoBehaviour {
	
	public List<GUITexture> ImagesObject = new List<GUITexture>();
	
	public Texture2D[] NormalTexture;
	public Texture2D[] SelectedTexture;
	public Texture2D[] BoostDay5SelectedTexture;

	public GUIText Day5TextDisplay;
	
	// Use this for initialization
	void Start () {
	
		int SelectedDayIndex = PlayerPrefs.GetInt("DailyBonusDayCount");
		SelectedDayEvent(SelectedDayIndex);
		
	}
	
	/// <summary>
	/// If DayCount is outside 0 to Count-1, no image is selected and all of them show normal
	/// textures.
	/// </summary>
	void SelectedDayEvent(int DayCount)
	{
		for(int i=0; i<ImagesObject.Count; i++)
		{
			if(i==DayCount)
			{
				if(DayCount == 4)
				{
					int option = PlayerPrefs.GetInt("Day5Bonus");
					
					
					// Options 0 and 3 use entry 1 and show a coin figure, and options 1, 2 and 4
					// use entry 0 and show a small figure. These match what
					// DailyBonusGUIItemManager grants for the same options: 2500 or 3000 coins, or
					// 2, 1 or 3 boosts. Any other option leaves both the texture and the text
					// unchanged.
					switch (option) {
						case 0:
							ImagesObject[i].GetComponent<GUITexture>().texture = BoostDay5SelectedTexture[1];
							Day5TextDisplay.text = "2500";
							break;
						
						case 1:
							ImagesObject[i].GetComponent<GUITexture>().texture = BoostDay5SelectedTexture[0];
							Day5TextDisplay.text = "2";
							break;
						
						case 2:
							ImagesObject[i].GetComponent<GUITexture>().texture = BoostDay5SelectedTexture[0];
							Day5TextDisplay.text = "1";
							break;
						
						case 3:
							ImagesObject[i].GetComponent<GUITexture>().texture = BoostDay5SelectedTexture[1];
							Day5TextDisplay.text = "3000";
							break;
						
						case 4:
							ImagesObject[i].GetComponent<GUITexture>().texture = BoostDay5SelectedTexture[0];
							Day5TextDisplay.text = "3";
							break;
					
					}
					
					
					
					
				}
				else{
				
				ImagesObject[i].GetComponent<GUITexture>().texture = SelectedTexture[i];
					}
			}
			else
			{
				ImagesObject[i].GetComponent<GUITexture>().texture = NormalTexture[i];
			}
		}
	}
	
	
	
}
