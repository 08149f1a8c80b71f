using UnityEngine;

/// <summary>
/// Runs in the editor so a toggle in the inspector can record positions while laying out the menu.
/// </summary>
[ExecuteInEditMode]
public class SaveShiftPosition : MonoBehaviour {

	public int _saveAtIndex;
	public bool _save;
	public GUIShiftHandler _shiftHandler;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(_save)
		{
			// Stores the item's current world position as its slide target; the index must be
			// within the handler's array.
			_shiftHandler._guiItemInfo[_saveAtIndex]._endPosition = _shiftHandler._guiItemInfo[_saveAtIndex]._uiItem.transform.position;
			
			// One-shot: clears itself so the position is captured only once per toggle.
			_save = false;
		}
	}
}
