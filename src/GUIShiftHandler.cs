/*
 * Slides a set of UI objects toward stored end positions while _shiftUI is true, at _movementSpeed
 * units per second; StartUIShift and StopUIShift toggle this. When _tempInApp is set, Awake copies
 * each end position into the item's MenuItemEntryAnim._EndPos.
 */
using UnityEngine;

[System.Serializable]
public class GUIItemInfo
{
	public string _itemName;
	public GameObject _uiItem;
	public Vector3 _endPosition;
	public MenuItemEntryAnim _menuItemAnim;
}
public class GUIShiftHandler : MonoBehaviour {


	public GUIItemInfo[] _guiItemInfo;
	public bool _shiftUI;
	public float _movementSpeed = 0.1f;
	public bool _tempInApp;
	// Use this for initialization
	void Start () {
	
	}

	void Awake()
	{

		if(_tempInApp)
		{
			for(int i = 0; i < _guiItemInfo.Length; i++)
			{
				_guiItemInfo[i]._menuItemAnim._EndPos = _guiItemInfo[i]._endPosition;
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
		if(_shiftUI)
		{
			for(int i = 0; i < _guiItemInfo.Length; i++)
			{
				// MoveTowards never overshoots, so items that have arrived stay put while the flag
				// remains on.
				_guiItemInfo[i]._uiItem.transform.position = Vector3.MoveTowards(_guiItemInfo[i]._uiItem.transform.position , _guiItemInfo[i]._endPosition, _movementSpeed * Time.deltaTime);
	   		}
		}
	}

	public void StartUIShift()
	{
		_shiftUI = true;
	}

	public void StopUIShift()
	{
		_shiftUI = false;
	}
}
