/*
 * Handles the out-of-coins prompt. Start runs the base Init, then for three build types hides the
 * shop, yes and no buttons and moves the prompt's entry target. A selection of "Yes" opens the
 * resurrect shop screen and "No" returns to the resurrect screen; the back button also returns
 * there.
 */
using UnityEngine;

public class OutOfCoinGUIItemManager : GUIItemsManager {

	public GameObject gotoshop;
	public GameObject yes;
	public GameObject no;
	public GameObject outofcoins;

	void Start () {
		Init ();
		CustomStatus ();
	}

	/// <summary>
	/// Custom, CustomWithQuit and FreeWithOutIAP builds all get the same reduced layout; any other
	/// build type leaves the prefab as it was authored.
	/// </summary>
	void CustomStatus()
	{
		switch(ExternalInterfaceHandler.Instance.BuildType)
		{
			case eEXTERNAL_Build_Type.Custom:
			gotoshop.gameObject.SetActive(false);
			yes.gameObject.SetActive(false);
			no.gameObject.SetActive(false);
			// according to change in build  
			outofcoins.GetComponent<MenuItemEntryAnim>()._EndPos.y = 0.52f;
			break;
			
			
			case eEXTERNAL_Build_Type.CustomWithQuit:
			gotoshop.gameObject.SetActive(false);
			yes.gameObject.SetActive(false);
			no.gameObject.SetActive(false);
			// according to change in build  
			outofcoins.GetComponent<MenuItemEntryAnim>()._EndPos.y = 0.52f;
			break;

			case eEXTERNAL_Build_Type.FreeWithOutIAP:
			gotoshop.gameObject.SetActive(false);
			yes.gameObject.SetActive(false);
			no.gameObject.SetActive(false);
			// according to change in build  
			outofcoins.GetComponent<MenuItemEntryAnim>()._EndPos.y = 0.52f;
			break;
			
		}
	}
	public override void OnSelectedEvent(GUIItem item)
	{
			// Taps are ignored until the manager reaches Settled, so selections made during an
			// entry or exit animation do nothing.
			if(meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager!=null)
			{
				if(item.name == "Yes")
				{
					_screenManager.LoadScreen("ShopPageResurrectScreen");
				}
				else if(item.name == "No")
				{
					_screenManager.LoadScreen("ResurrectScreen");
				}

				// In the builds where the yes and no buttons are hidden, tapping the transparent
				// prompt area does what "No" would do and returns to the resurrect screen.
				if(ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Custom
				   || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithQuit
				   || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.FreeWithOutIAP)
				{
					if(item.name == "OutOFCoinTransparent")
					{
						_screenManager.LoadScreen("ResurrectScreen");
					}
				}
			}
	}

	public override void OnBackButton()
	{
		_screenManager.LoadScreen("ResurrectScreen");
	}
}
