using UnityEngine;

/// <summary>
/// A button item; _texNormalState is the texture it shows when not selected, kept by ButtonList
/// beside the texture it sets.
/// </summary>
public class GUIItemButton : GUIItem {

	public Texture _texNormalState;
}
