using UnityEngine;

/// <summary>
/// Destroys its own object DelayTime seconds of play after it starts counting, and hides its child
/// while play is paused.
/// </summary>
public class ObJectDestroyManager : MonoBehaviour {

	public float GenerationTime ;
	public float DelayTime ;
	public Transform mytransform;
	public GameObject child;
	bool CheckActive= true;

	// Use this for initialization
	void Start () {
		mytransform = transform;	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (GamePlayHandler.instance._IsgameStart) {
			// CheckActive becomes false only after a pause, so the child is shown again once play
			// restarts, and the next pause hides it again.
			if(!CheckActive)
			{
				child.SetActive(true);
				CheckActive = true;
			}
			// Time only accumulates while the game is running, so paused time does not count
			// toward DelayTime.
			GenerationTime += Time.deltaTime;
			if (GenerationTime >= DelayTime && gameObject != null) {
				Destroy (gameObject);
			}
		}

		// The child is hidden once per pause; later frames skip this until the flag is reset.
		if (GamePlayHandler.instance.BikeMovePause && CheckActive) {
			child.SetActive(false);
			CheckActive=false;
		}

		if (GamePlayHandler.instance._IsResume) {
				child.SetActive(true);	
		}

		if (GamePlayHandler.instance._IsgameOver && gameObject!= null) {
			Destroy(gameObject);		
		}

		if (GamePlayHandler.instance.oncedestroy && gameObject!= null) {
			Destroy(gameObject);		
		}

	}
}
