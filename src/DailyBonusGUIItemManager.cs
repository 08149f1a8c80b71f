/*
 * Grants the daily bonus when the collect button is chosen while the menu is settled. The reward
 * comes from the stored day index: days 0 to 3 give a fixed number of coins, and day 4 gives
 * either coins or boosts depending on the stored "Day5Bonus" option. The reward is added to the
 * persisted "TotalBoost" and "C1" totals. Then DailyBonusHandler records the claim time, an effect
 * is spawned and the screen closes.
 */
using UnityEngine;

public class DailyBonusGUIItemManager : GUIItemsManager {
	
	public GameObject CoinCollectEffectObject;
	
	// Use this for initialization
	void Start () {
		Init();
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		
		
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(_screenManager != null )
				{
					if(item.name == "CollectButton")
					{
						int DailyRewardcoin = 0;
						int DailyBoost = 0;
						// Example: a stored index of 2 gives 1500 coins and no boost. An index
						// above 4 gives nothing, but the totals are still rewritten and the claim
						// is still recorded.
						switch(PlayerPrefs.GetInt("DailyBonusDayCount"))
						{
							case 0:
							DailyRewardcoin = 500;
							break;
							
							case 1:
							DailyRewardcoin = 1000;
							break;
							
							case 2:
							DailyRewardcoin = 1500;
							break;
							
							case 3:
							DailyRewardcoin = 2000;
							break;
							
							case 4:
							
							int Day5Selection = PlayerPrefs.GetInt("Day5Bonus");
							switch(Day5Selection)
							{
								case 0:
								DailyRewardcoin = 2500;
								break;
								
								case 1:
								DailyBoost = 2;
								break;
								
								case 2:
								DailyBoost = 1;
								break;
								
								case 3:
								DailyRewardcoin = 3000;
								break;
								
								case 4:
								DailyBoost = 3;
								break;
							
							}
							
							
							break;
						}
						
						// Both totals are rewritten on every claim; the total for the kind of
						// reward not granted just gets zero added.
						int PrevoiusBoostAmount = PlayerPrefs.GetInt("TotalBoost");
					  	PrevoiusBoostAmount = PrevoiusBoostAmount + DailyBoost;
						PlayerPrefs.SetInt("TotalBoost",PrevoiusBoostAmount);
						
					
						
						
						int PrevoiusCount = PlayerPrefs.GetInt("C1");
						PrevoiusCount  = PrevoiusCount + DailyRewardcoin;
					
						PlayerPrefs.SetInt("C1",PrevoiusCount);
						
						// Stamps the claim time, which DailyBonusCheckStatus later compares
						// against to decide whether another bonus is due.
						DailyBonusHandler.instance.DailyBonusDayButtonClickEvent();
						
						Instantiate(CoinCollectEffectObject);

						_screenManager.closeScreenManager();
					}
				}
		}
	}
	
	public override void OnExitAnimationCompleted()
	{
			// Input on the ScreenManager of the "GUIHandler" object is turned back on only after
			// the closing animation finishes.
			GameObject.Find("GUIHandler").GetComponent<ScreenManager>().EnableInput();
		

	}
}
