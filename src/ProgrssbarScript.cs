/*
 * Scales a textured bar to show a fraction between 0 and 1. setCompletion stretches the anchor
 * transform and the material's texture scale and offset along one axis, and Update applies
 * _Completion each frame before moving it. The object's name selects the behaviour:
 * "XP_ProgressBar" drains toward 0 and triggers the game-over reset at 0, while
 * "Enery_ProgressBar" eases toward energyLevel.
 */
using UnityEngine;

public class ProgrssbarScript : MonoBehaviour 
{

	public enum ProgressBarType
	{
		Horizontal,
		Vertical
	}
	public Transform _AnchorObjectTransform;
	public ProgrssbarScript.ProgressBarType _Type;
	/// <summary>
	/// 1 shows a full bar and 0 an empty one.
	/// </summary>
	public float _Completion = 1.0f;
	public float energyLevel;
	private float speed;
	private enum ObjType{ProgressBar,ReviveBar};
	ObjType mObjType;
	private Vector2 mvTextureScale = new Vector2(1.0f,1.0f);
	private Vector2 mvTextureOffset = new Vector2(0.0f,0.0f);
	private Vector3 mvAnchorScale = new Vector3(1.0f,1.0f,1.0f);
	void Start() 
	{
		if (null == _AnchorObjectTransform) 
		{
			_AnchorObjectTransform = gameObject.transform;
		}

		speed = 0.2f;

		// Any other name leaves mObjType at its default, ProgressBar, so that object behaves like
		// the energy bar.
		if (transform.name == "XP_ProgressBar") 
		{
			mObjType =  ObjType.ReviveBar;
		} 
		else if (transform.name == "Enery_ProgressBar")
		{
			mObjType = ObjType.ProgressBar;
		}
	}
	
	public void setCompletion(float completion) 
	{
		switch (_Type) 
		{
		case ProgressBarType.Horizontal:
			mvTextureScale.x = completion;
			mvAnchorScale.x = completion;
			// The offset of 1 minus completion keeps the right end of the texture visible: a
			// completion of 0.25 gives scale 0.25 and offset 0.75, which shows the last quarter.
			mvTextureOffset.x = 1.0f - completion;
			_AnchorObjectTransform.localScale = mvAnchorScale;
			GetComponent<Renderer>().material.mainTextureScale = mvTextureScale;
			GetComponent<Renderer>().material.mainTextureOffset = mvTextureOffset;
			break;
		case ProgressBarType.Vertical:
			mvTextureScale.y = completion;
			mvAnchorScale.y = completion;
			// Vertical bars keep offset 0, so they show the texture from v = 0 up to the
			// completion value.
			mvTextureOffset.y = 0.0f;
			_AnchorObjectTransform.localScale = mvAnchorScale;
			GetComponent<Renderer>().material.mainTextureScale = mvTextureScale;
			GetComponent<Renderer>().material.mainTextureOffset = mvTextureOffset;
			break;
		default:
			break;
		}
	}
	
	void Update () 
	{
		setCompletion (_Completion);
		// Holding the mouse button adds 0.05 to the drain speed every frame, and releasing it
		// restores 0.2 per second; at 0.2 with no input, a full revive bar empties in 5 seconds.
		if(Input.GetMouseButton(0))
		{
			speed +=0.05f;
		}
		else if(Input.GetMouseButtonUp(0))
		{
			speed = 0.2f;
		}
		if(mObjType== ObjType.ReviveBar)
		{
			_Completion = Mathf.MoveTowards (_Completion, 0, speed * Time.deltaTime);
			// MoveTowards lands exactly on 0 rather than passing it, so this exact comparison is
			// reached.
			if (_Completion == 0)
			{
				GamePlayHandler.instance.GameOverResetCondition();
				Destroy(GameObject.Find("Xp_Camera(Clone)"));
			}	
		
		}
		else if(mObjType==  ObjType.ProgressBar)
		{
			_Completion = Mathf.MoveTowards (_Completion, energyLevel, Time.deltaTime);
		}
	}
}
