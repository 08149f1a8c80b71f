/*
 * Runs the offer to continue after a crash. Start adapts the layout to the build type and shows
 * the total coins, the attempts left and the price, which rises by 500 for each earlier resurrect.
 * When the entry animation ends, time scale is restored and the revive camera is spawned. Buying
 * with coins or fully watching a video ad calls GiveExtraLife, "No" ends the run, and a coin
 * shortfall opens the out-of-coins screen. Every outcome except an incomplete video destroys
 * "Xp_Camera(Clone)".
 */
using UnityEngine;
using System;

/// <summary>
/// Resurrect Code
/// </summary>
public class ResurrectScreenGUIItemManager : GUIItemsManager {


	/// <summary>
	/// The prefab that ProgressBarLoad instantiates once the entry animation completes.
	/// </summary>
	public GameObject _XpCamera;
	public GameObject _GoVideoAdButton;
	public GameObject _GoBuyLifeButton;
	public GameObject _GoLifeValueText;
	[SerializeField] private GUIText ResurrectCoinText;
	[SerializeField] private GUIText leftAttempts;
	[SerializeField] private GUIText TotalCoinsText;
	Vector3 temp;


	private bool isLifeGiven;
	// Use this for initialization
	void Start () {
		CustomStatus ();
		GC.Collect();
		Init ();
		TotalCoinsText.text = PlayerPrefs.GetInt ("C1").ToString ();
		// Attempts left is 3 minus the resurrects used. The price is (count + 1) × 500, so the
		// first resurrect costs 500, the second 1000 and the third 1500.
		leftAttempts.text = (3 - ScoreHandler._instance.ResurrectCount).ToString () + "";
		ResurrectCoinText.text = ((ScoreHandler._instance.ResurrectCount + 1) * 500).ToString ();
		// After the first resurrect, the video option is removed and the buy button and its label
		// are centred.
		if (ScoreHandler._instance.ResurrectCount > 0) {
			ButttonPosition ();		
		}

	}

	void CustomStatus()
	{
		switch(ExternalInterfaceHandler.Instance.BuildType)
		{
			case eEXTERNAL_Build_Type.Free:
			break;
			
			case eEXTERNAL_Build_Type.Premium:
			break;
			
			case eEXTERNAL_Build_Type.Custom:
			// Custom and CustomWithQuit builds drop the video button and move the buy button and
			// its label toward the centre; the other build types keep the authored layout.
			_GoVideoAdButton.gameObject.SetActive(false);
			_GoBuyLifeButton.GetComponent<MenuItemEntryAnim>()._EndPos.x = 0.5f;
			_GoLifeValueText.GetComponent<MenuItemEntryAnim>()._EndPos.x = 0.45f;
			break;
			
			case eEXTERNAL_Build_Type.CustomWithQuit:
			_GoVideoAdButton.gameObject.SetActive(false);
			_GoBuyLifeButton.GetComponent<MenuItemEntryAnim>()._EndPos.x = 0.5f;
			_GoLifeValueText.GetComponent<MenuItemEntryAnim>()._EndPos.x = 0.45f;
			break;
			
			case eEXTERNAL_Build_Type.CustomWithIAP:
			break;
			
			case eEXTERNAL_Build_Type.FreeWithOutIAP:
			break;
			
		}
	}
	void ButttonPosition(){
		_GoVideoAdButton.SetActive(false);
		_GoBuyLifeButton.transform.position = new Vector3(0.5f, _GoBuyLifeButton.transform.position.y, _GoBuyLifeButton.transform.position.z);
		_GoLifeValueText.transform.position = new Vector3(0.47f, _GoLifeValueText.transform.position.y, _GoLifeValueText.transform.position.z);
		// The entry and exit animation targets keep their y and z but take the centred x that was
		// just set.
		temp = _GoBuyLifeButton.GetComponent<MenuItemEntryAnim>()._EndPos;
		_GoBuyLifeButton.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(_GoBuyLifeButton.transform.position.x,temp.y,temp.z);
		temp = _GoBuyLifeButton.GetComponent<MenuItemExitAnim>()._EndPos;
		_GoBuyLifeButton.GetComponent<MenuItemExitAnim>()._EndPos = new Vector3(_GoBuyLifeButton.transform.position.x,temp.y,temp.z);
		temp = _GoLifeValueText.GetComponent<MenuItemEntryAnim>()._EndPos;
		_GoLifeValueText.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(_GoLifeValueText.transform.position.x,temp.y,temp.z);
		temp = _GoLifeValueText.GetComponent<MenuItemExitAnim>()._EndPos;
		_GoLifeValueText.GetComponent<MenuItemExitAnim>()._EndPos = new Vector3(_GoLifeValueText.transform.position.x,temp.y,temp.z);
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager!=null)
		{
			if(item.name == "BuyLifeButton")
			{
				// The price is recomputed at tap time with the same formula Start displays: at
				// ResurrectCount 1 it is 1000, so 1200 stored in "C1" leaves 200.
				int resurrectCoin = (ScoreHandler._instance.ResurrectCount+1)*500;
				if(PlayerPrefs.GetInt("C1") >= resurrectCoin)
				{
					int coins = PlayerPrefs.GetInt("C1") - resurrectCoin;
					PlayerPrefs.SetInt("C1", coins);
					isLifeGiven = true;
					GiveExtraLife();
				}
				else
				{
					//Need to go out of coin
					Destroy(GameObject.Find("Xp_Camera(Clone)"));
					_screenManager.LoadScreen("OutOffCoinScreen");
				}
			}

			else if(item.name == "No")
			{
				GamePlayHandler.instance.GameOverResetCondition();
				Destroy(GameObject.Find("Xp_Camera(Clone)"));
			}

			else if(item.name == "WatchVideo")
			{
					// The outcome arrives later through VideoCallback.
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Video_Ads, "1", VideoCallback);
			}
		}
	}

	void GiveExtraLife()
	{
		GamePlayHandler.instance.ResurrectCondition();
		PlayerController.instance.isResurrect = true;
		if (GameObject.Find ("Xp_Camera(Clone)") != null) {
			Destroy (GameObject.Find ("Xp_Camera(Clone)"));
		}

	}

	private void VideoCallback(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
		Debug.Log("VideoAds().....Data Received..."+receivedStatus);
		if(reqType != eEXTERNAL_REQ_TYPE.Show_Video_Ads)
		{
			Debug.Log(reqType + " Wrong request type");
			return;
		}
		
		// Only the exact status "true" counts as a completed view; any other status leaves the
		// screen open.
		if(receivedStatus == "true")
		{
			isLifeGiven = true;
			GiveExtraLife();
		}
		else
		{
			Debug.Log("Video was not watched fully");
		}
	}

	public override void OnEntryAnimationCompleted()
	{
		// Time scale is set back to 1 before the revive camera is spawned.
		Time.timeScale = 1;
		ProgressBarLoad ();
	}
	
	public override void OnExitAnimationCompleted()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null); 
		// Background music resumes when the screen leaves.
		SoundManager.instance.BGMusicPlay ();
	}

	void ProgressBarLoad(){

		Instantiate (_XpCamera);

	}
}
