/*
 * Runs the out-of-coins dialog, which sends the player to the coin shop or back to the garage.
 * Start runs Init and then lays out the dialog for the build type. Taps are handled only once the
 * base manager reports the Settled state. Going back to the garage always loads "GarageScreen" and
 * also instantiates the garage sub screen prefab.
 */
using UnityEngine;

public class ShopPageOutOffCoinsGUIItemManager : GUIItemsManager
{

    /// <summary>
    /// Prefab instantiated each time this dialog returns to the garage.
    /// </summary>
    public   GameObject GarageSubscreenmanager;

    public   GameObject gotoshop;
    public   GameObject yes;
    public   GameObject no;

    public   GameObject outofcoinsbg;
    public   GameObject outofcoinstext;
   
    private void Start()
    {
        Init();
        CustomStatus();
    }
    public override void OnSelectedEvent(GUIItem item)
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
        {
            if (item.name == "Yes")
            {
                _screenManager.LoadScreen("ShopPageScreen");


            }
            if (item.name == "No")
            {

                _screenManager.LoadScreen("GarageScreen");
                Instantiate(GarageSubscreenmanager);

            }


            // CustomStatus removes the go-to-shop, yes and no buttons in these same three builds.
            // Tapping the transparent background is then the way back to the garage. Other builds
            // ignore taps on it.
            if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Custom || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithQuit || ExternalInterfaceHandler.Instance.BuildType==eEXTERNAL_Build_Type.FreeWithOutIAP)
            {
                if (item.name == "OutOFCoinTransparent")
                {

                    _screenManager.LoadScreen("GarageScreen");
                    Instantiate(GarageSubscreenmanager);

                }
            }


        }

    }
    /// <summary>
    /// In Custom, CustomWithQuit and FreeWithOutIAP builds, hides the shop prompt and both answer
    /// buttons. It sets the entry-animation end height of the background and message to 0.52. Other
    /// builds keep the scene layout.
    /// </summary>
    private void CustomStatus()
    {
        switch (ExternalInterfaceHandler.Instance.BuildType)
        {

            case eEXTERNAL_Build_Type.Custom:
                gotoshop.gameObject.SetActive(false);
                yes.gameObject.SetActive(false);
                no.gameObject.SetActive(false);

                outofcoinsbg.GetComponent<MenuItemEntryAnim>()._EndPos.y = .52f;
                outofcoinstext.GetComponent<MenuItemEntryAnim>()._EndPos.y = .52f;

                break;

            case eEXTERNAL_Build_Type.CustomWithQuit:

               gotoshop.gameObject.SetActive(false);
                yes.gameObject.SetActive(false);
                no.gameObject.SetActive(false);

                outofcoinsbg.GetComponent<MenuItemEntryAnim>()._EndPos.y =.52f;
                outofcoinstext.GetComponent<MenuItemEntryAnim>()._EndPos.y =.52f;


               
                break;

            case eEXTERNAL_Build_Type.FreeWithOutIAP:

             gotoshop.gameObject.SetActive(false);
                yes.gameObject.SetActive(false);
                no.gameObject.SetActive(false);

                outofcoinsbg.GetComponent<MenuItemEntryAnim>()._EndPos.y = .52f;
                outofcoinstext.GetComponent<MenuItemEntryAnim>()._EndPos.y = .52f;
                break;

        }

    }
    /// <summary>
    /// Unlike taps, the back button does not check the Settled state.
    /// </summary>
    public override void OnBackButton()
    {
        _screenManager.LoadScreen("GarageScreen");
        Instantiate(GarageSubscreenmanager);

    }

}
