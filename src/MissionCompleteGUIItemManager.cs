/*
 * Runs when a mission is completed. Start marks the mission as done in GamePlayHandler and
 * triggers a reward. Pressing OK, or Escape once, re-enables input on GUIHandler and closes the
 * completion screen manager. The same step also resets the mission task, adds coins, raises the
 * stored mission multiplier (capped at 10 in most cases) and advances the stored mission index.
 * OnExitAnimationCompleted clears the completion flag afterwards.
 */
using UnityEngine;

public class MissionCompleteGUIItemManager : GUIItemsManager 
{
    [SerializeField] private int MissionGettingCoins = 100;
    [SerializeField] private bool MissionMultiplierEnable = false;
    [SerializeField] private int MissionMultiPlierfactor = 1;
    /// <summary>
    /// Becomes true after the first Escape is handled, so a held or repeated Escape does not grant
    /// the reward again.
    /// </summary>
    private bool backButton;
    private void Start()
    {

        Init();
        backButton = false;
	   // Always set here, so the inspector value has no effect and the switch below grants the
	   // reward.
	   MissionMultiplierEnable = true;
        // The flag stays true until OnExitAnimationCompleted clears it.
        GamePlayHandler.instance.IsMissionCompleted = true;
        RewardMobHandler.mInstance.RewardingUsers("MISSIONS COMPLETED",1);
    }
    /// <summary>
    /// Only OK has an effect here; SHARE and any other name do nothing.
    /// </summary>
    public override void OnSelectedEvent(GUIItem item)
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
        {
            if (item.name == "OK")
            { 
                // Input on GUIHandler is re-enabled before checking for the completion screen
                // manager, so the menu is usable again even if that manager is already gone.
                GameObject.Find("GUIHandler").GetComponent<ScreenManager>().EnableInput();
                

                if (GameObject.Find("MissionCompleteScreenManager(Clone)") != null)
                {
                    // The multiplier builds on the stored one, one up per mission, up to 10.
                    int multiply = 0;
                    // GetInt returns 0 when nothing has been stored, so the first completed
                    // mission writes a multiplier of 1.
                    int tempo = PlayerPrefs.GetInt("MissionMultiPlier");
                    print("destroy");   
                    // The completion screen manager is closed and the mission task reset before
                    // the reward is worked out, so these happen even when the default case returns
                    // early.
                    GameObject.Find("MissionCompleteScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
                    GamePlayHandler.instance.ResetMissionTask();
                    // The stored mission index is zero-based; 0 to 9 select a case below.
                    int missionprefs = PlayerPrefs.GetInt("CurrentSelectedMission");

                    // If this were false, the switch would be skipped: tempo would be written back
                    // unchanged, no coins added, and the mission index still advanced.
                    if (MissionMultiplierEnable)
                    {
                        switch (missionprefs)
                        {
                            // Each case sets a reward of 100 coins and raises the multiplier by
                            // one, except case 9, which keeps it.
                            case 0: multiply = 100;
                                {
                                    // Example: a stored multiplier of 9 becomes 10, and a stored
                                    // 10 stays 10.
                                    if (tempo < 10)
                                    { tempo = tempo + 1;
                                    }
                                }
                                break;
                            case 1:
                                {
                                    multiply = 100;
                                    tempo = tempo + 1; 
                                }
                                break;
                            case 2:
                                {
                                    multiply = 100;
                                    if (tempo < 10)
                                    {
                                        tempo = tempo + 1;
                                    }
                                }
                                break;
                            case 3:
                                {
                                    multiply = 100;
                                    if (tempo < 10)
                                    {
                                        tempo = tempo + 1;
                                    }
                                }
                                break;
                            case 4:
                                {
                                    multiply = 100;
                                    if (tempo < 10)
                                    {
                                        tempo = tempo + 1;
                                    }
                                }
                                break;
                            case 5:
                                {
                                    multiply = 100;
                                    if (tempo < 10)
                                    { tempo = tempo + 1;
                                    }

                                }
                                break;
                            case 6:
                                {
                                    multiply = 100;
                                    if (tempo < 10)
                                    { tempo = tempo + 1;
                                    }
                                }
                                break;
                            case 7:
                                {
                                    multiply = 100;
                                    tempo = tempo + 1;
                                } 
                                break;
                            case 8:
                                {
                                    multiply = 100;
                                    if (tempo < 10)
                                    {
                                        tempo = tempo + 1;
                                    }
                                }
                                break;
                            case 9:
                                {
                                    multiply = 100;
                                    if (tempo == 10)
                                    {
                                        tempo = 10;
                                    
                                      
                                    } 
                                }
                                break;
                            // An index outside 0 to 9 returns before any PlayerPrefs write, so the
                            // multiplier, coins and mission index all stay as they were.
                            default:
                                return;
                        }
                    }
                    // The new multiplier is stored before ScoreHandler.GetMultiplier is called.
                    PlayerPrefs.SetInt("MissionMultiPlier", tempo);
                    ScoreHandler._instance.GetMultiplier();
                    // Each mission's case adds 100 coins.
                    PlayerPrefs.SetInt("C1",PlayerPrefs.GetInt("C1") +multiply);
                    // Example: a stored index of 2 and multiplier of 3 become index 3 and
                    // multiplier 4, with 100 added to C1.
                    PlayerPrefs.SetInt("CurrentSelectedMission", PlayerPrefs.GetInt("CurrentSelectedMission") + 1);
                    
                }

            }
            else if (item.name == "SHARE")
            {
            }
        } 
    }

 /// <summary>
 /// Clears the completion flag only after the exit animation finishes, so it stays set while the
 /// screen animates out.
 /// </summary>
 public override void OnExitAnimationCompleted()
    {
      GamePlayHandler.instance.IsMissionCompleted = false;
    }


    // on back button click
    private void Update()
    {
        // Escape repeats the OK path step for step. The two copies must be changed together to
        // keep the reward rules the same.
        if (Input.GetKeyDown(KeyCode.Escape) && (!backButton))
        {
            GameObject.Find("GUIHandler").GetComponent<ScreenManager>().EnableInput();


            if (GameObject.Find("MissionCompleteScreenManager(Clone)") != null)
            {
                int multiply = 0;
                int tempo = PlayerPrefs.GetInt("MissionMultiPlier");
                print("destroy");
                GameObject.Find("MissionCompleteScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
                GamePlayHandler.instance.ResetMissionTask();
                int missionprefs = PlayerPrefs.GetInt("CurrentSelectedMission");

                if (MissionMultiplierEnable)
                {
                    switch (missionprefs)
                    {
                        case 0:
                            {
                                multiply = 100;
                                if (tempo < 10)
                                { tempo = tempo + 1; }
                            }
                            break;
                        case 1:
                            {
                                multiply = 100;
                                tempo = tempo + 1;
                            } 
                            break;
                        case 2:
                            {
                                multiply = 100;
                                if (tempo < 10)
                                {
                                    tempo = tempo + 1;
                                }
                            }
                            break;
                        case 3:
                            {
                                multiply = 100;
                                if (tempo < 10)
                                {
                                    tempo = tempo + 1;
                                }
                            }
                            break;
                        case 4:
                            {
                                multiply = 100;
                                if (tempo < 10)
                                {
                                    tempo = tempo + 1;
                                }
                            }
                            break;
                        case 5:
                            {
                                multiply = 100;
                                if (tempo < 10)
                                { tempo = tempo + 1; }
                            }
                            break;
                        case 6:
                            {
                                multiply = 100;
                                if (tempo < 10)
                                { tempo = tempo + 1; }
                            }
                            break;
                        case 7:
                            {
                                multiply = 100;
                                tempo = tempo + 1;
                            } 
                            break;
                        case 8:
                            {
                                multiply = 100;
                                if (tempo < 10)
                                {
                                    tempo = tempo + 1;
                                }
                            }
                            break;
                        case 9:
                            {
                                multiply = 100;
                                if (tempo == 10)
                                {
                                    tempo = 10;
                                }
                            } 
                            break;
                        default:
                            // This return also skips setting backButton, so a later Escape runs
                            // this path again.
                            return;
                    }
                }
                PlayerPrefs.SetInt("MissionMultiPlier", tempo);
                ScoreHandler._instance.GetMultiplier();
                PlayerPrefs.SetInt("C1", PlayerPrefs.GetInt("C1") + multiply);
                PlayerPrefs.SetInt("CurrentSelectedMission", PlayerPrefs.GetInt("CurrentSelectedMission") + 1);
            }
            // Set even when the completion screen manager was not found, which limits Escape to
            // one use per instance.
            backButton = true;
        }
    }



}
