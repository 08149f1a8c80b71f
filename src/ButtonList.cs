/*
 * Shows which button in the list is selected by swapping textures: a button whose name matches
 * gets its selected texture and every other button gets its normal one, with the texture arrays
 * matched to buttons by index.
 */
using UnityEngine;
using System.Collections.Generic;

public class ButtonList : MonoBehaviour {

	public List<GUITexture> _button = new List<GUITexture>();
	
	public Texture2D[] normalTexture;
	public Texture2D[] selectedTexture;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Null entries are skipped. Entry i reads index i of both normalTexture and selectedTexture,
	/// so both arrays must be at least as long as _button.
	/// </summary>
	public void SetSelectedState(string name)
	{
		for(int i=0; i<_button.Count;i++)
		{
			if(_button[i] == null) continue;
			if(_button[i].name == name)
			{
				// Both the GUIItemButton's _texNormalState and the displayed GUITexture are set,
				// so the component and the screen agree on the texture.
				_button[i].GetComponent<GUIItemButton>()._texNormalState = selectedTexture[i];
				_button[i].GetComponent<GUITexture>().texture = selectedTexture[i];
			}
			else
			{
				_button[i].GetComponent<GUIItemButton>()._texNormalState = normalTexture[i];
				_button[i].GetComponent<GUITexture>().texture = normalTexture[i];
			}
				
		}
	}
	
	
}
