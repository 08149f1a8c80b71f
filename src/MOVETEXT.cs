/*
 * Slides _GuiTextObject along X in legs: to _StayPostionX, a wait of _delaytimeLimit seconds, then
 * to _FinalPostionX, after which it snaps back to _intialPosX and stops. Setting movestart or
 * _MoveStart starts a run and reset() cancels it. Only movingXdir moves the object.
 */
using UnityEngine;

public class MOVETEXT : MonoBehaviour {

	public enum TextMOvingAxis
	{
		movingXdir,
		movingYdir,
		movingBothdir
	};
	public float _intialPosX;
	public float _intialPosY;
	public float _StayPostionX;
	public float _StayPostionY;
	public float _FinalPostionX;
	public float _FinalPostionY;

	private float delaytime;
	public float _delaytimeLimit;
	public bool staymidpos = false;

	private float Xpos;
	private float Ypos;
	public float _movingSpeed;
	public Transform _GuiTextObject;

	private float currentPosX;
	/// <summary>
	/// Property wrapper over movestart; both refer to the same flag.
	/// </summary>
	public bool _MoveStart {
					get {
						return movestart;
					}
					set {
						movestart = value;
					}
				}

	public bool movestart;

	public Transform Mode1;

	public TextMOvingAxis _currentdir;

	// Use this for initialization
	void Start () {
		currentPosX = _StayPostionX;
	
	}
	
	// Update is called once per frame
	void Update () {

		if(movestart ==true)
		{
			if(_currentdir == TextMOvingAxis.movingXdir)
			{
					Xpos = Mathf.MoveTowards(_GuiTextObject.transform.position.x, currentPosX , _movingSpeed * Time.deltaTime);
					_GuiTextObject.transform.position = new Vector3(Xpos, _GuiTextObject.transform.position.y, _GuiTextObject.transform.position.z);
					// Only X differs between the two points, so this tests exact arrival, which
					// MoveTowards gives on landing; the wait start is stamped once.
					if((Vector3.Distance(new Vector3( _GuiTextObject.transform.position.x,_GuiTextObject.transform.position.y, _GuiTextObject.transform.position.z), new Vector3(_StayPostionX, _GuiTextObject.transform.position.y, _GuiTextObject.transform.position.z))<=0)&&(staymidpos == false))
					{
						staymidpos = true;
					   delaytime = Time.time;
					}
					
			}
			
			// After the wait, the X target switches to the final position.
			if((staymidpos == true)&&(Time.time - delaytime >=_delaytimeLimit))
			{
				currentPosX = _FinalPostionX;
			}
			// Once X is within 0.005 of the final position, an exact arrival ends the run and
			// restores the starting state.
			if(_GuiTextObject.transform.position.x <= _FinalPostionX + 0.005f)
			{
				if((Vector3.Distance(new Vector3( _GuiTextObject.transform.position.x,_GuiTextObject.transform.position.y, _GuiTextObject.transform.position.z), new Vector3(_FinalPostionX, _GuiTextObject.transform.position.y, _GuiTextObject.transform.position.z))<=0))
				{
				_GuiTextObject.transform.position = new Vector3(_intialPosX, _GuiTextObject.transform.position.y, _GuiTextObject.transform.position.z);
				_MoveStart = false;
				currentPosX = _StayPostionX;
				staymidpos = false;
				}
			}	
		}

	}
	public void reset(){
		movestart = false;
		currentPosX = _StayPostionX;
		staymidpos = false;
		_GuiTextObject.transform.position = new Vector3(_intialPosX, _GuiTextObject.transform.position.y, _GuiTextObject.transform.position.z);
	}
}
