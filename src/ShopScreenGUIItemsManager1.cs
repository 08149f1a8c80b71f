/*
 * Shop screen manager whose selection handler checks the settled state but does nothing.
 */
using UnityEngine;

public class ShopScreenGUIItemsManager1 : GUIItemsManager
{	
	
	void Start()
	{
		Init() ;
		
	}
	
	public override void OnSelectedEvent( GUIItem item )
	{	
		
		if( meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null )
		{	
			
		}		
		
	}	
}
