using UnityEngine;

/// <summary>
/// Hands each request with its id to the device platform (ads, app store, leaderboard, quitting the
/// app) and hands the platform's answer to the callback, with the same type and id.
/// </summary>
public class ExternalInterfaceHandler : MonoBehaviour {

	public delegate void ResponseHandler(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result);

	public static ExternalInterfaceHandler Instance;

	void Awake () {
		Instance = this;
	}

	public void SendRequest (eEXTERNAL_REQ_TYPE requestType) {
		SendRequest(requestType, string.Empty, null);
	}

	public void SendRequest (eEXTERNAL_REQ_TYPE requestType, string requestedID) {
		SendRequest(requestType, requestedID, null);
	}

	public void SendRequest (eEXTERNAL_REQ_TYPE requestType, string requestedID, ResponseHandler callback) {
		string result = DevicePlatform.Request(requestType.ToString(), requestedID);
		if(callback != null){
			callback(requestType, requestedID, result);
		}
	}
}
