/*
 * When either the connect button or the guest button is chosen while the menu is settled, closes
 * this screen and turns input back on for the "GUIHandler" ScreenManager; both choices behave the
 * same.
 */
using UnityEngine;

public class FacebookConnectGUiItemManager : GUIItemsManager {
	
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
					if(item.name=="FaceBookConnectButton")
					{
						_screenManager.closeScreenManager();
						GameObject.Find("GUIHandler").GetComponent<ScreenManager>().EnableInput();
						
					}else if(item.name=="PlayAsGuestButton")
					{
						_screenManager.closeScreenManager();
						GameObject.Find("GUIHandler").GetComponent<ScreenManager>().EnableInput();
					}
				}	
		}
	}
}
