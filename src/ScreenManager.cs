using UnityEngine;

/// <summary>
/// Holds screen prefabs by name and shows one at a time, instantiated under itself; the screen's
/// GUIItemsManager is handed this ScreenManager. An optional first screen is loaded in Start.
/// </summary>
public class ScreenManager : MonoBehaviour {

	public GameObject[] _screens;
	public string _firstScreen = string.Empty;
	GameObject mCurrentScreen;
	GUIItemsManager mCurrentManager;
	bool mbClosing;

	// The first screen shows unless a screen was loaded before Start.
	void Start()
	{
		if(_firstScreen != string.Empty && mCurrentScreen == null)
		{
			LoadScreen(_firstScreen);
		}
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape) && mCurrentManager != null)
		{
			mCurrentManager.BackPressed();
		}
		// Once closing, the manager goes when its screen has finished its exit.
		if(mbClosing && mCurrentScreen == null)
		{
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Closes the current screen and instantiates the named one, found as "Name(Clone)".
	/// </summary>
	public void LoadScreen(string pScreenName)
	{
		CloseCurrentScreen();
		foreach(GameObject screen in _screens)
		{
			if(screen.name == pScreenName)
			{
				mCurrentScreen = Instantiate(screen);
				mCurrentScreen.transform.parent = transform;
				mCurrentManager = mCurrentScreen.GetComponent<GUIItemsManager>();
				if(mCurrentManager != null)
				{
					mCurrentManager._screenManager = this;
				}
				return;
			}
		}
		Debug.Log("No screen named " + pScreenName);
	}

	void CloseCurrentScreen()
	{
		if(mCurrentManager != null)
		{
			mCurrentManager.CloseScreen();
		}
		else if(mCurrentScreen != null)
		{
			Destroy(mCurrentScreen);
		}
	}

	/// <summary>
	/// Closes the current screen, then removes this manager's object once that screen is gone.
	/// </summary>
	public void closeScreenManager()
	{
		if(!mbClosing)
		{
			mbClosing = true;
			CloseCurrentScreen();
		}
	}

	public void DisableInput()
	{
		if(mCurrentManager != null)
		{
			mCurrentManager.DisableAllButtons();
		}
	}

	public void EnableInput()
	{
		if(mCurrentManager != null)
		{
			mCurrentManager.EnableAllButtons();
		}
	}
}
