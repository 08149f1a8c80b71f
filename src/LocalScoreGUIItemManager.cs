using UnityEngine;

/// <summary>
/// Local score list screen; no button input is handled yet.
/// </summary>
public class LocalScoreGUIItemManager : GUIItemsManager 
{
		// Use this for initialization
		void Start () 
		{
		
		}
		

		// Update is called once per frame
		void Update () 
		{
		
		}
		
		/// <summary>
		/// Raises the selected event.
		/// </summary>
		/// <param name="item">Item.</param>
		public override void OnSelectedEvent (GUIItem item)
		{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
			if (_screenManager != null)
			{
			}
		
		}
}
