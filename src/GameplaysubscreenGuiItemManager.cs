/*
 * Handles the head-start and mega head-start buttons shown during gameplay and pays for them from
 * the coin balance stored under "C1". The balance is read once in Start into EarnedCoins, and each
 * purchase writes the reduced value back to the same key. A successful purchase closes the
 * sub-screen, sets the matching flag and start position on the player, and sets the gameplay count
 * value to 12. Too few coins pauses the game and opens the out-of-coins screen instead.
 */
using UnityEngine;

public class GameplaysubscreenGuiItemManager : GUIItemsManager
{
    int EarnedCoins;
    [SerializeField]
    private int HeadStartCost;
    [SerializeField]
    private int MegaHeadStartCost;

    // Use this for initialization
    void Start()
    {
        Init();
        EarnedCoins = PlayerPrefs.GetInt("C1");
    }

    /// <summary>
    /// Raises the selected event.
    /// </summary>
    /// <param name="item">Item.</param>
    public override void OnSelectedEvent(GUIItem item)
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
            if (_screenManager != null)
            {
                if (item.name == "headstartbutton")
                {
                    // The balance must be strictly greater than the cost: with a cost of 500, a
                    // balance of 600 buys and leaves 100, but a balance of exactly 500 goes to the
                    // out-of-coins screen.
                    if (EarnedCoins > HeadStartCost)
                    {
                        // While mission 5 is selected, the first head-start use sets
                        // "UseHeadStart" to 1; later uses leave it unchanged.
                        if (PlayerPrefs.GetInt("CurrentSelectedMission") == 5 && PlayerPrefs.GetInt("UseHeadStart") == 0)
                        {
                            PlayerPrefs.SetInt("UseHeadStart", 1);
                        }
                        if (GameObject.Find("GameplaySubscreenManager(Clone)") != null)
                        {
                            print("inside closing screen");
                            GameObject.Find("GameplaySubscreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
                        }
                        PlayerController.instance.IsHeadStart = true;
                        // Records where the player stood when the head start began.
                        PlayerController.instance.headStartPlayerPos = PlayerController.instance.transform.position;
                        GamePlayHandler.instance.CountValue = 12f;
                        print("a1" + PlayerController.instance.headStartPlayerPos);
                        EarnedCoins -= HeadStartCost;
                        PlayerPrefs.SetInt("C1", EarnedCoins);
                    }
                    else
                    {
                        GamePlayHandler.instance._IsPause = true;
                        GamePlayHandler.instance.BikeMovePause = true;
                        // Both buttons open the same out-of-coins screen, and input to the
                        // sub-screen is disabled so its buttons don't fire while that screen is
                        // up.
                        GameObject.Find("GUIHandler").GetComponent<ScreenManager>().LoadScreen("MegaBoostOutOffCoinScreen");
                        GameObject.Find("GameplaySubscreenManager(Clone)").GetComponent<ScreenManager>().DisableInput();
                    }
                }
                if (item.name == "megaheadstart")
                {
                    if (EarnedCoins > MegaHeadStartCost)
                    {
                        if (PlayerPrefs.GetInt("CurrentSelectedMission") == 5 && PlayerPrefs.GetInt("UseHeadStart") == 0)
                        {
                            PlayerPrefs.SetInt("UseHeadStart", 1);
                        }
                        if (GameObject.Find("GameplaySubscreenManager(Clone)") != null)
                            GameObject.Find("GameplaySubscreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();

                        PlayerController.instance.IsMegaHeadStart = true;
                        PlayerController.instance.headMegaStartPlayerPos = PlayerController.instance.transform.position;
                        GamePlayHandler.instance.CountValue = 12f;
                        EarnedCoins -= MegaHeadStartCost;
                        PlayerPrefs.SetInt("C1", EarnedCoins);
                    }
                    else
                    {
                        GamePlayHandler.instance._IsPause = true;
                        GamePlayHandler.instance.BikeMovePause = true;
                        GameObject.Find("GUIHandler").GetComponent<ScreenManager>().LoadScreen("MegaBoostOutOffCoinScreen");
                        GameObject.Find("GameplaySubscreenManager(Clone)").GetComponent<ScreenManager>().DisableInput();
                    }
                }
            }
    }
}
