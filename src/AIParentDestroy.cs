using UnityEngine;

/// <summary>
/// Sits on a traffic pattern. Its cars count themselves in TotalChildDestroyCount as they leave;
/// once all the cars it started with have left, the pattern removes itself so the next can spawn.
/// </summary>
public class AIParentDestroy : MonoBehaviour {

	public int TotalChildDestroyCount;
	int mCarCount;

	void Awake()
	{
		mCarCount = GetComponentsInChildren<TutorialCarScript>(true).Length;
	}

	void Update()
	{
		if(TotalChildDestroyCount >= mCarCount)
		{
			Destroy(gameObject);
		}
	}
}
