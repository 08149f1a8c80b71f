using UnityEngine;

public enum ActionState
{
	ActionNone,
	ActionRun,
	ActionPause,
	ActionComplete
}

/// <summary>
/// Base of the timed actions. An action updates itself while _SelfUpdate is set, or its owner
/// drives it through setCompletion; internalAnimationCallBack hears when it completes.
/// </summary>
public abstract class CAction : MonoBehaviour {

	public delegate void ActionCallBack(CAction pAction);

	public bool _SelfUpdate;
	public float _duration;
	public ActionCallBack internalAnimationCallBack;

	public abstract void runAction();

	public virtual void pauseAction()
	{
	}

	public virtual void resumeAction()
	{
	}

	public virtual void setCompletion(float completion)
	{
	}
}
