/*
 * Keeps a single persistent holder of reward checkpoint distances and points across scene loads.
 */
using UnityEngine;

[System.Serializable]
public class RewardCheckLists
{
	public int _CheckPointDistance;
	public int _RewardPoints;
}


public class JustLootLevelHandler : MonoBehaviour {

	public static JustLootLevelHandler Instance;

	public RewardCheckLists[] _RewardCheckLists;


	// Use this for initialization
	void Start () {
		if(Instance == null)
		{
			Instance = this;
			// Instance is set in Start, so the first object to start is kept and later copies are
			// destroyed immediately.
			DontDestroyOnLoad(this.gameObject);
		}
		else
		{
			DestroyImmediate(this.gameObject);
		}
	}
	
}
