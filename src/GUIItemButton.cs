using UnityEngine;

/// <summary>
/// A button item; _texNormalState is the texture it shows when not pressed, restored on release.
/// </summary>
public class GUIItemButton : GUIItem {

	public Texture _texNormalState;

	void OnMouseUp()
	{
		if(_texNormalState != null)
		{
			GetComponent<GUITexture>().texture = _texNormalState;
		}
	}
}
