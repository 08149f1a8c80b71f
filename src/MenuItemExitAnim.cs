using UnityEngine;

/// <summary>
/// Moves its item from where it stands to _EndPos as its screen goes out. The screen's
/// GUIItemsManager runs it and drives it through setCompletion over _duration.
/// </summary>
public class MenuItemExitAnim : CAction {

	public Vector3 _EndPos;
	Vector3 mStartPos;

	public override void runAction()
	{
		mStartPos = transform.position;
	}

	public override void setCompletion(float completion)
	{
		transform.position = Vector3.Lerp(mStartPos, _EndPos, completion);
	}
}
