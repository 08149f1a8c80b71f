using UnityEngine;

/// <summary>
/// Sub screen shown with the game-over screen; no input is handled yet.
/// </summary>
public class GameOverSubScreenManager : GUIItemsManager
{
    // Use this for initialization
    void Start()
    {
        Init();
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

            }
    }
}
