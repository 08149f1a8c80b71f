/*
 * Manages the tutorial page. It takes no action on selected items, and when its entry animation
 * finishes it sets TutorialManager.instance._AnimationCompleted to true.
 */
using UnityEngine;


public class TutorialPageGUIItemManager : GUIItemsManager
{

   private void Start()
   {
       Init();
   }
    public override void OnSelectedEvent(GUIItem item)
    {
        if(meState==eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
        {
            

        }
    }    
    public override void OnEntryAnimationCompleted()
    {
        TutorialManager.instance._AnimationCompleted = true;

    }


}
