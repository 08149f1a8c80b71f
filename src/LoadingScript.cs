/*
 * Shows the loading scene for 2 seconds, then initializes the external interface, requests sign-in
 * if the user isn't signed in, and loads scene index 1 in both cases.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class LoadingScript : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Invoke("GameScene",2);
		iPhoneSpeaker.ForceToSpeaker();
		// Caps rendering at 50 frames per second.
		Application.targetFrameRate=50;
	}

	void GameScene()
	{
	    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Initialize,string.Empty,null);
	    if(ExternalInterfaceHandler.Instance.IsUserSignedIn == false)
	    {
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.SignIn,string.Empty,new ExternalInterfaceHandler.ReceivedCallBack(ExternalCallBack));
			// The scene loads right after the sign-in request without waiting for its callback.
			LoadScene();
		}
		else
			LoadScene();
	}

	void ExternalCallBack(eEXTERNAL_REQ_TYPE pType,string pdata,string pStatus)
	{

    }

	void LoadScene()
	{
		SceneManager.LoadScene(1);
	}
	void LoadOnLaunchAds()
	{
	 
	}
}
