using UnityEngine;

/// <summary>
/// A tappable item of a screen: the tap reaches the OnSelectedEvent of the GUIItemsManager above
/// it, unless that screen's buttons are off.
/// </summary>
public class GUIItem : MonoBehaviour {

	void OnMouseUpAsButton()
	{
		GUIItemsManager manager = GetComponentInParent<GUIItemsManager>();
		if(manager != null)
		{
			manager.ItemSelected(this);
		}
	}
}
