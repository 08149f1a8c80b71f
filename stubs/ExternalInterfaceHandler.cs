// Stand-in for the native bridge plug-in (ads, store, analytics, sign-in, sharing, scores). Every
// request is written to standard output and answered at once through its callback. The store
// answers unpaid: purchases get "false" unless a test's own call sets StoreReply.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum eEXTERNAL_REQ_TYPE
{
	Initialize,
	SignIn,
	SignOut,
	GoogleAnalyticsScreen,
	GoogleAnalyticsEvent,
	ApplicationQuit,
	InAppConsumable,
	InAppNonConsumable,
	Show_Banner_Top_Ads,
	Hide_Banner_Ads,
	Show_FullScreen_Ads,
	Show_Video_Ads,
	Send_Score,
	Show_Score,
	ShareScore,
	MicStatus
}

public enum eEXTERNAL_Build_Type
{
	Free,
	Premium,
	Custom,
	CustomWithQuit,
	CustomWithIAP,
	FreeWithOutIAP,
	FreeWithAlphonso
}

public enum eEXTERNAL_BackGround_FullAds
{
	Activate,
	Deactivate
}

public class ExternalInterfaceHandler
{
	public delegate void ReceivedCallBack(eEXTERNAL_REQ_TYPE eRequestType, string strRequestedData, string result);

	static ExternalInterfaceHandler sInstance;

	public static ExternalInterfaceHandler Instance { get { return sInstance ?? (sInstance = new ExternalInterfaceHandler()); } }

	public eEXTERNAL_Build_Type BuildType = eEXTERNAL_Build_Type.Free;
	public eEXTERNAL_BackGround_FullAds ExternalBackGroundAds;
	public bool IsUserSignedIn;
	public bool IsMicOn;

	/// <summary>The store's answer to a purchase; only a test sets it to anything but "false".</summary>
	public string StoreReply = "false";

	/// <summary>Every request sent, as "TYPE data".</summary>
	public readonly List<string> Requests = new List<string>();

	internal static void Clear() { sInstance = null; }

	public void SendRequest(eEXTERNAL_REQ_TYPE eRequestType, string strRequestedData, ReceivedCallBack callBack)
	{
		Requests.Add(eRequestType + " " + strRequestedData);
		Console.WriteLine("external: " + eRequestType + " " + strRequestedData);
		string result = "true";
		switch (eRequestType)
		{
			case eEXTERNAL_REQ_TYPE.InAppConsumable:
			case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
				result = StoreReply;
				break;
			case eEXTERNAL_REQ_TYPE.SignIn:
				IsUserSignedIn = true;
				break;
			case eEXTERNAL_REQ_TYPE.SignOut:
				IsUserSignedIn = false;
				break;
			case eEXTERNAL_REQ_TYPE.MicStatus:
				IsMicOn = strRequestedData == "1";
				break;
			case eEXTERNAL_REQ_TYPE.ApplicationQuit:
				EngineHost.QuitRequested = true;
				break;
		}
		if (callBack != null)
			callBack(eRequestType, strRequestedData, result);
	}
}
