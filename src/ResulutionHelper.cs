/*
 * Scales GUI rectangles from a 480x320 layout (320x480 when portrait) to the screen, using factors
 * set in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResulutionHelper : MonoBehaviour {

	
	float widthFactor;
	float heightFactor;

	public static ResulutionHelper instance;
	// Use this for initialization
	void Start () {
		if( (float)Screen.width/(float)Screen.height>1.0f )
			
		{
			widthFactor = 	(float)Screen.width/480;
			heightFactor =	(float)Screen.height /320;
			
		}else
		{
			widthFactor = 	(float)Screen.width/320;
			heightFactor =	(float)Screen.height /480;
		}
	}
	void Awake()
	{
		instance=this;
	}

	/// <summary>
	/// At 960x640 both factors are 2, so Rect(10,10,100,50) becomes (20,20,200,100).
	/// </summary>
	public Rect SetResulution(Rect rect)
	{
		rect = new Rect(rect.x * widthFactor, rect.y * heightFactor , rect.width * widthFactor , rect.height * heightFactor);
		return rect;
		
	}
}
