/*
 * A shop screen that spends the coin balance saved under "C1" in PlayerPrefs on upgrades, boost
 * tanks, one-time unlocks and a second character. Start paints the character, No Cop and No Truck
 * buttons from the saved flags, then calls InitScroll. OnSelectedEvent matches the selected item
 * by name, checks the price against the balance and then saves the new balance and state. It
 * refreshes the coin text and sends an analytics event. If the player cannot pay, it sends them to
 * the out-of-coins screen. All shop state lives in PlayerPrefs, so purchases persist across
 * sessions.
 */
using UnityEngine;

public class ShopScroll : ScrollAndPaging
{
	public GUITexture buttonRacer;
	public GUITexture buttongirl;
	public GUITexture buttonNoCop;
	public GUITexture buttonNoTruck;
	public Texture ActivatedPlayerTexture;
	public Texture DeActivatedPlayerTexture;
	public Texture DeActivatedPlayerTextureUnlocked;
	public Texture NoCopActivatedTexture;
	public Texture LockCopTexture;
	public ButtonList ButtonListVar;
	public PlayerController PlayerControllerVar;

	/// <summary>
	/// Buttons are painted only when no "LocalHighScorePopUp(Clone)" object exists. InitScroll runs
	/// in either case, after any texture changes.
	/// </summary>
	private void Start ()
	{
		ButtonListVar = gameObject.GetComponent<ButtonList> ();
		PlayerControllerVar = GameObject.Find ("Player").GetComponent<PlayerController> ();
		if (GameObject.Find ("LocalHighScorePopUp(Clone)") == null) {
			// A CurrentCharacter of 0 activates the racer. The girl button then shows
			// DeActivatedPlayerTextureUnlocked while UnlockGirl is 0, and DeActivatedPlayerTexture
			// otherwise.
			if (PlayerPrefs.GetInt ("CurrentCharacter") == 0) {
				if (buttonRacer != null) {
					buttonRacer.texture = ActivatedPlayerTexture;
				}

				if (PlayerPrefs.GetInt ("UnlockGirl") == 0) {
					if (buttongirl != null) {
						buttongirl.texture = DeActivatedPlayerTextureUnlocked;
					}
				} else {
					if (buttongirl != null) {
						buttongirl.texture = DeActivatedPlayerTexture;
					}
				}

			} else if (PlayerPrefs.GetInt ("CurrentCharacter") == 1) {
				// Both buttons must be assigned, or neither texture changes. A CurrentCharacter
				// other than 0 or 1 leaves both buttons as they are.
				if (buttongirl != null && buttonRacer != null) {
					buttonRacer.texture = DeActivatedPlayerTexture;
					buttongirl.texture = ActivatedPlayerTexture;
				}
			}
		
			// No Cop and No Truck share the locked and activated textures. Each one shows
			// activated once its unlock flag is non-zero.
			if (PlayerPrefs.GetInt ("CopUnlock") == 0) {
				if (buttonNoCop != null) {
					buttonNoCop.texture = LockCopTexture;
				}
			} else {
				if (buttonNoCop != null) {
					buttonNoCop.texture = NoCopActivatedTexture;
				}
			}

			if (PlayerPrefs.GetInt ("NoTruckUnlock") == 0) {
				if (buttonNoTruck != null) {
					buttonNoTruck.texture = LockCopTexture;
				}
			} else {
				if (buttonNoTruck != null) {
					buttonNoTruck.texture = NoCopActivatedTexture;
				}
			}
		}
		InitScroll ();
	}

	#region implemented abstract members of ScrollAndPaging
	/// <summary>
	/// Selections are ignored unless the scroll is Settled and a screen manager is set. Item names
	/// that match no branch do nothing.
	/// </summary>
	public override void OnSelectedEvent (GUIItem item)
	{	
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null) {
			Debug.Log ("----- In Derived class event handle : " + item.name);
			if (item.name == "UpGradeCoinPullerButton") {
				int CheckCoinUpgradeCost = 0;

				int StateOfUpgrades = PlayerPrefs.GetInt ("CoinPullerUpgradeState");
				// The cost grows with each of four tiers. Once the state passes 3 after the fourth
				// purchase, clicks neither charge nor change anything. Example: at state 2 the
				// cost is 15000, so a balance of 20000 becomes 5000 and the state becomes 3.
				if (StateOfUpgrades <= 3) {
					switch (StateOfUpgrades) {
					case 0:
						CheckCoinUpgradeCost = 1500;
						break;
					case 1:
						CheckCoinUpgradeCost = 5000;
						break;
					case 2:
						CheckCoinUpgradeCost = 15000;
						break;
					case 3:
						CheckCoinUpgradeCost = 30000;
						break;
					}
					
					// The check uses >=, so a balance exactly equal to the cost is enough.
					if (PlayerPrefs.GetInt ("C1") >= CheckCoinUpgradeCost) {
						int newCoins = PlayerPrefs.GetInt ("C1") - CheckCoinUpgradeCost;
						PlayerPrefs.SetInt ("C1", newCoins);
						// The coin text is refreshed after the new balance is saved, so it shows
						// the deducted amount.
						GUITextManager.instance.GUITextDisplay ();
						StateOfUpgrades++;
						PlayerPrefs.SetInt ("CoinPullerUpgradeState", StateOfUpgrades);
					
						// The timer scales linearly with the new state. For example, state 3 gives
						// 4 times defaultCoinPullerTimer. The value is then saved and the garage
						// buy status is refreshed.
						PlayerController.instance.CoinPullerTimer = (StateOfUpgrades + 1) * PlayerController.instance.defaultCoinPullerTimer;
						PlayerPrefs.SetInt (" CoinPuller", PlayerController.instance.CoinPullerTimer);
						GarageManager.instance.CoinPullerBuyStatus ();

						// The event name carries the level just reached, from 1 to 4.
						switch (StateOfUpgrades) {
						case 1:
							ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Store_RacerFuryUpgrades_Level1", null);
							break;
						case 2:
							ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Store_RacerFuryUpgrades_Level2", null);
							break;
						case 3:
							ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Store_RacerFuryUpgrades_Level3", null);
							break;
						case 4:
							ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Store_RacerFuryUpgrades_Level4", null);
							break;
						}
					} else {
						// If the player is short of coins, the garage sub-screen is closed when
						// present, and then the GUIHandler's screen manager loads the out-of-coins
						// screen.
						if (GameObject.Find ("GarageSubScreenManager(Clone)") != null) {
							GameObject.Find ("GarageSubScreenManager(Clone)").GetComponent<ScreenManager> ().closeScreenManager ();
						}
						if (GameObject.Find ("GUIHandler") != null) {
						
							GameObject.Find ("GUIHandler").GetComponent<ScreenManager> ().LoadScreen ("ShopPageOutOffCoinScreen");

						}
					

					}
				}

			} else if (item.name == "UpGradeDoubbleScoreButton") {
				int CheckDoubbleScoreCost = 0;
				int StateOfUpgrades = PlayerPrefs.GetInt ("DoubbleUpgradeState");

				// Double score uses the same four-tier price table and state limit as the coin
				// puller.
				if (StateOfUpgrades <= 3) {
					switch (StateOfUpgrades) {
					case 0:
						CheckDoubbleScoreCost = 1500;
						break;
					case 1:
						CheckDoubbleScoreCost = 5000;
						break;
					case 2:
						CheckDoubbleScoreCost = 15000;
						break;
					case 3:
						CheckDoubbleScoreCost = 30000;
						break;
					}
					

					if (PlayerPrefs.GetInt ("C1") >= CheckDoubbleScoreCost) {
						int newCoins = PlayerPrefs.GetInt ("C1") - CheckDoubbleScoreCost;
						PlayerPrefs.SetInt ("C1", newCoins);
						GUITextManager.instance.GUITextDisplay ();

						StateOfUpgrades++;
						PlayerPrefs.SetInt ("DoubbleUpgradeState", StateOfUpgrades);

						// For example, reaching state 1 doubles defaultDoubbleScoreTimer.
						PlayerController.instance.DoubbleScoreTimer = (StateOfUpgrades + 1) * PlayerController.instance.defaultDoubbleScoreTimer;
						PlayerPrefs.SetInt (" DoubbleScore", PlayerController.instance.DoubbleScoreTimer);

						GarageManager.instance.DoubbleScoreBuyStatus ();

						switch (StateOfUpgrades) {
						case 1:
							ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Store_DoubleScoreUpgrades_Level1", null);
							break;
						case 2:
							ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Store_DoubleScoreUpgrades_Level2", null);
							break;
						case 3:
							ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Store_DoubleScoreUpgrades_Level3", null);
							break;
						case 4:
							ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Store_DoubleScoreUpgrades_Level4", null);
							break;
						}
					} else {

						if (GameObject.Find ("GarageSubScreenManager(Clone)") != null) {
							GameObject.Find ("GarageSubScreenManager(Clone)").GetComponent<ScreenManager> ().closeScreenManager ();
						}
						if (GameObject.Find ("GUIHandler") != null) {
						
							GameObject.Find ("GUIHandler").GetComponent<ScreenManager> ().LoadScreen ("ShopPageOutOffCoinScreen");

						}


					}
				}
			}
			else if(item.name == "500CoinBoostTank"){
				// A boost tank costs a flat 500 and can be bought again and again. Each purchase
				// adds one to TotalBoost, with no upper limit checked here.
				if(PlayerPrefs.GetInt ("C1") >= 500){
					int newCoins = PlayerPrefs.GetInt ("C1") - 500;
					PlayerPrefs.SetInt ("C1", newCoins);
					GUITextManager.instance.GUITextDisplay ();
					int Boost = 0;
					Boost = PlayerPrefs.GetInt("TotalBoost");
					Boost ++;
					PlayerPrefs.SetInt("TotalBoost", Boost);

					ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Store_BoostTank_Purchased", null);
	
				}else{
					if (GameObject.Find ("GarageSubScreenManager(Clone)") != null) {
						GameObject.Find ("GarageSubScreenManager(Clone)").GetComponent<ScreenManager> ().closeScreenManager ();
					}
					if (GameObject.Find ("GUIHandler") != null) {
					
						GameObject.Find ("GUIHandler").GetComponent<ScreenManager> ().LoadScreen ("ShopPageOutOffCoinScreen");

					}
					
				}
			}
			else if (item.name == "500CoinsNoCops") {
				// This is a one-time unlock. Once CopUnlock is 1, further clicks neither charge
				// nor do anything.
				if (PlayerPrefs.GetInt ("CopUnlock") == 0) {
					if (PlayerPrefs.GetInt ("C1") >= 500) {
						int newCoins = PlayerPrefs.GetInt ("C1") - 500;
						PlayerPrefs.SetInt ("C1", newCoins);
						GUITextManager.instance.GUITextDisplay ();
						PlayerPrefs.SetInt ("CopUnlock", 1);
						// The button is updated here because Start paints it only once.
						buttonNoCop.texture = NoCopActivatedTexture;

						ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Store_Roadies_NoCops", null);
					} else {

						if (GameObject.Find ("GarageSubScreenManager(Clone)") != null) {
							GameObject.Find ("GarageSubScreenManager(Clone)").GetComponent<ScreenManager> ().closeScreenManager ();
						}
						if (GameObject.Find ("GUIHandler") != null) {
						
							GameObject.Find ("GUIHandler").GetComponent<ScreenManager> ().LoadScreen ("ShopPageOutOffCoinScreen");

						}
					}
				}
			} else if (item.name == "500CoinsNoTrucks") {
				// This is a one-time unlock like No Cops, tracked by NoTruckUnlock.
				if (PlayerPrefs.GetInt ("NoTruckUnlock") == 0) {
					if (PlayerPrefs.GetInt ("C1") >= 500) {
						int newCoins = PlayerPrefs.GetInt ("C1") - 500;
						PlayerPrefs.SetInt ("C1", newCoins);
						GUITextManager.instance.GUITextDisplay ();
						PlayerPrefs.SetInt ("NoTruckUnlock", 1);
						buttonNoTruck.texture = NoCopActivatedTexture;

						ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Store_Roadies_NoMiniTruck", null);
					} else {

						if (GameObject.Find ("GarageSubScreenManager(Clone)") != null) {
							GameObject.Find ("GarageSubScreenManager(Clone)").GetComponent<ScreenManager> ().closeScreenManager ();
						}
						if (GameObject.Find ("GUIHandler") != null) {
						
							GameObject.Find ("GUIHandler").GetComponent<ScreenManager> ().LoadScreen ("ShopPageOutOffCoinScreen");

						}
					}
				}
			} else if (item.name == "RacerActiveButton") {
				// Switching back to the racer is allowed only after the girl has been unlocked.
				// Until then the click is ignored.
				if (PlayerPrefs.GetInt ("UnlockGirl") == 0) {
					return;
				}
				// The texture objects are looked up by name on every click rather than through the
				// button fields.
				GameObject.Find ("HitGirlChangingTexture").GetComponent<GUITexture> ().texture = DeActivatedPlayerTexture;
				GameObject.Find ("RacerChangingTexture").GetComponent<GUITexture> ().texture = ActivatedPlayerTexture;
				PlayerPrefs.SetInt ("CurrentCharacter", 0);
				// CharacterSelection runs after CurrentCharacter has been saved.
				PlayerControllerVar.CharacterSelection ();
			} else if (item.name == "HitGirl25000") {
				if (PlayerPrefs.GetInt ("UnlockGirl") == 0) {
					// The comparison is strict, so a balance of exactly 80000 goes to the
					// out-of-coins screen, while 80001 buys the character and leaves 1.
					if (PlayerPrefs.GetInt ("C1") > 80000) {
						int newCoins = PlayerPrefs.GetInt ("C1") - 80000;
						PlayerPrefs.SetInt ("C1", newCoins);
						GUITextManager.instance.GUITextDisplay ();
						GameObject.Find ("HitGirlChangingTexture").GetComponent<GUITexture> ().texture = ActivatedPlayerTexture;
						GameObject.Find ("RacerChangingTexture").GetComponent<GUITexture> ().texture = DeActivatedPlayerTexture;
						PlayerPrefs.SetInt ("CurrentCharacter", 1);
						PlayerControllerVar.CharacterSelection ();
						// Once UnlockGirl is set, later clicks take the free branch below and only
						// switch characters.
						PlayerPrefs.SetInt ("UnlockGirl", 1);

						ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Store_Roadies_HitGirl", null);
					} else {

						if (GameObject.Find ("GarageSubScreenManager(Clone)") != null) {
							GameObject.Find ("GarageSubScreenManager(Clone)").GetComponent<ScreenManager> ().closeScreenManager ();
						}
						if (GameObject.Find ("GUIHandler") != null) {
						
							GameObject.Find ("GUIHandler").GetComponent<ScreenManager> ().LoadScreen ("ShopPageOutOffCoinScreen");

						}
					}
				} else {
					// The character is already unlocked, so selecting her costs nothing and only
					// updates the textures and CurrentCharacter.
					GameObject.Find ("HitGirlChangingTexture").GetComponent<GUITexture> ().texture = ActivatedPlayerTexture;
					GameObject.Find ("RacerChangingTexture").GetComponent<GUITexture> ().texture = DeActivatedPlayerTexture;
					PlayerPrefs.SetInt ("CurrentCharacter", 1);
					PlayerControllerVar.CharacterSelection ();
				}
			} 
		}
	}
	#endregion
}
