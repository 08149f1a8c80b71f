/*
 * Fades a target sprite's color to a destination color. runAction captures the start color and
 * precomputes a unit RGBA direction and a distance. While the action is running, Update advances a
 * fraction each frame and setCompletion writes the interpolated color. When the fraction reaches
 * 1, the color is snapped to the destination, the state becomes complete and the internal callback
 * fires.
 */
using UnityEngine;
using System;

public class CChangeColor : CAction 
{
	public Sprite _TargetGameObjectSprite;
	public Vector4 _StartColor = new Vector4(0f, 0f, 0f, 0f);
	public Vector4 _DestinationColor = new Vector4(0f, 0f, 0f, 0f);
	Vector4 mvNormalized = new Vector4(0f, 0f, 0f, 0f);
	public float mfDistanceMagnitude;
	public float mfMagnitudeDisplacement;
	public float mfRate;
	public Vector4 mvColor4d = new Vector4(0f, 0f, 0f, 0f);
	Color mColor = new Color(0f, 0f, 0f, 0f);
	ActionState meState;

	void Start () 
	{
		_SelfUpdate = true;
	}

	public void actionWith(Sprite pTargetObjectSprite, Color pEndColor, float pDuration)
	{
		_DestinationColor = new Vector4(pEndColor.r, pEndColor.g, pEndColor.b, pEndColor.a);
		_duration = pDuration;
		_TargetGameObjectSprite = pTargetObjectSprite;
	}

	public override void runAction()
	{
		if(_TargetGameObjectSprite == null)
		{
			Debug.Log("Missing target object in action script");
			return;
		}

		Color mColor = _TargetGameObjectSprite.color;
		_StartColor = new Vector4(mColor.r, mColor.g, mColor.b, mColor.a);
		meState = ActionState.ActionRun;
		// With a duration of 2 the rate is 0.5, so Update adds 0.01 per frame and the fade
		// finishes after 100 frames; a duration of 0 gives an infinite rate, so the fade completes
		// on the first frame.
		mfRate = 1f / _duration;
		mvNormalized = _DestinationColor - _StartColor;
		mfDistanceMagnitude = Mathf.Sqrt(Vector4.SqrMagnitude(mvNormalized));
		mvNormalized = Vector4.Normalize(mvNormalized);
		mfMagnitudeDisplacement = 0f;
		mvColor4d = _StartColor;
	}

	public override void pauseAction()
	{
		if(meState == ActionState.ActionRun)
		{
			meState = ActionState.ActionPause;
		}
	}

	public override void resumeAction()
	{
		if(meState == ActionState.ActionPause)
		{
			meState = ActionState.ActionRun;
		}
	}

	public override void setCompletion(float completion)
	{
		mfMagnitudeDisplacement = completion;
		// Start plus unit direction times distance times fraction is a linear blend: a fraction of
		// 0.5 lands halfway between the two colors. If the start and destination colors match, the
		// distance is zero and the color stays where it was.
		mvColor4d = _StartColor + mvNormalized * (mfDistanceMagnitude * mfMagnitudeDisplacement);
		mColor.r = mvColor4d.x;
		mColor.g = mvColor4d.y;
		mColor.b = mvColor4d.z;
		mColor.a = mvColor4d.w;
		_TargetGameObjectSprite.SetColor(mColor);
	}

	void performAction()
	{
		if(mfMagnitudeDisplacement > 0 && mfMagnitudeDisplacement < 1f)
		{
			setCompletion(mfMagnitudeDisplacement);
		}
		else if(mfMagnitudeDisplacement >= 1f)
		{
			setCompletion(1f);
			onActionComplete();
		}
	}

	void onActionComplete()
	{
		meState = ActionState.ActionComplete;
		if(internalAnimationCallBack != null)
		{
			internalAnimationCallBack(this);
		}
	}

	void Update () 
	{
		if(_SelfUpdate && meState == ActionState.ActionRun)
		{
			mfMagnitudeDisplacement += 0.02f * mfRate;
			performAction();
		}
	}
}
