/*
 * Jitters the camera's rotation around the rotation captured in Start: a steady shake while
 * _bShaking is set, and a fading one while _bGameOverCameraShaking is set; init stops both and
 * restores the start rotation.
 */
using UnityEngine;

public class CameraShakeManager : MonoBehaviour {
	
	public bool _bShaking;
	public bool _bGameOverCameraShaking;
	private float ShakeIntensity=0.01f;
	private float GameOverShakeIntensity=0.02f;

	private Quaternion mStartCameraRotation;
	/// <summary>
	/// Taken off the game-over intensity each frame, so starting from 0.02 that shake lasts about
	/// 20 frames, after which the camera keeps its last jittered rotation until init.
	/// </summary>
	private float ShakeDecay=0.001f;

	// Use this for initialization
	void Start () {

		_bShaking = false;
		_bGameOverCameraShaking = false;
		mStartCameraRotation=transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (_bGameOverCameraShaking) 
		{
			if(GameOverShakeIntensity>0)
			{
				transform.rotation = new Quaternion(mStartCameraRotation.x + Random.Range(-GameOverShakeIntensity, GameOverShakeIntensity) * .2f,
				                                   mStartCameraRotation.y + Random.Range(-ShakeIntensity, ShakeIntensity) * .1f,
				                                   mStartCameraRotation.z + Random.Range(-GameOverShakeIntensity, GameOverShakeIntensity) * .2f,mStartCameraRotation.w+Random.Range(-GameOverShakeIntensity, GameOverShakeIntensity) * .2f);
				GameOverShakeIntensity -= ShakeDecay;

			}
		}


		// The steady shake never decays and runs every frame until _bShaking is cleared.
		if(_bShaking) 
		{
			transform.rotation = new Quaternion(mStartCameraRotation.x + Random.Range(-ShakeIntensity, ShakeIntensity) * .2f,
			                                    mStartCameraRotation.y + Random.Range(-ShakeIntensity, ShakeIntensity) * .2f,
			                                    mStartCameraRotation.z + Random.Range(-ShakeIntensity, ShakeIntensity) * .2f,
			                                    mStartCameraRotation.w+Random.Range(-ShakeIntensity, ShakeIntensity) * .2f);	
		}
	}

	public void init()
	{
		_bShaking = false;
		_bGameOverCameraShaking= false;
		// Refills the game-over intensity so the next game-over shake runs its full length.
		GameOverShakeIntensity = 0.02f;
		transform.rotation = mStartCameraRotation;

	}
}
