/*
 * Acts as an action that finishes at once: runAction calls the callback stored by
 * actionWithCallBack, if one is set, then passes this action to the inherited internal callback.
 */
using UnityEngine;
public class CCallFunc : CAction
{
	public delegate void CallBack();
	public CCallFunc.CallBack animationCompleteCallBack;
	void Start () 
	{

	}
	public void actionWithCallBack(CCallFunc.CallBack pCompletionCallBack)
	{
		animationCompleteCallBack = pCompletionCallBack;
	}
	public override void runAction()
	{
		onActionComplete();
	}
	
	void onActionComplete()
	{
		if(animationCompleteCallBack != null)
		{
			animationCompleteCallBack();
		}
		
		if(internalAnimationCallBack != null)
		{
			internalAnimationCallBack(this);
		}
	}
}
