/*
 * Opens the mission list by instantiating its subscreen manager on Start, then starts a mission
 * run (via the countdown or the tutorial), or reloads the whole scene for Menu or Escape.
 */
using UnityEngine;

public class MissionScreenGUiItemManager : GUIItemsManager 
{
    public GameObject MissionSubScreenManager;
	void Start () 
    {
        
        Init();
        Instantiate(MissionSubScreenManager);
    }
    void Update()
    {
        // Releasing Escape reloads the current scene, which rebuilds every screen from scratch.
        if (Input.GetKeyUp(KeyCode.Escape))
         {
      Application.LoadLevel(Application.loadedLevel);
       }
    }
    public override void OnSelectedEvent(GUIItem item)
     {
      if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
      {
        if (item.name == "Play")
        {
            // The background is hidden and the mission subscreen manager closed before the
            // gameplay screen loads.
            GamePlayHandler.instance.BG.SetActive(false);

            if (GameObject.Find("MissionSubScreenManager(Clone)") != null)
            {
                GameObject.Find("MissionSubScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
            }
            GamePlayHandler.instance.LoadGamePlayScreen(); 
			// The TutorialChecKey preference decides the path. When it is 1, the countdown
			// restarts from 0 before the gameplay subscreen is generated; otherwise the tutorial
			// runs.
			if(PlayerPrefs.GetInt("TutorialChecKey") ==1)
            {
                GamePlayHandler.instance._bCountDown = true;
                GamePlayHandler.instance.CountValue = 0f;
                GamePlayHandler.instance.GameplaySubScreenGenerator();
               
            }
               else
               {
                   TutorialManager.instance.InIt();
                   TutorialManager.instance.TutorialHandler();
               } 
        }
        else if (item.name == "Menu") 
        { 
            Application.LoadLevel(Application.loadedLevel); 
        }
      }
    }
}
