/*
 * Receives purchase results that the Android pay side sends back as comma-separated strings, and
 * hands them to the callbacks game code registered. A result whose first field is "1" passes the
 * third field to the string callback and the parsed second field to the int callback. Both
 * callbacks are then cleared, so each registration fires at most once. Awake makes the scene
 * instance the singleton and keeps it across scene loads.
 */
using System;

using UnityEngine;

public class AdPayCallback : MonoBehaviour {
	public static string _pay = "";
	private Action<string> callback_Str;
	private Action<int> callback_Int;
	
	private static AdPayCallback mInstance;

	
	public static AdPayCallback Instance{
		get {
			if (mInstance == null) {
				mInstance = new AdPayCallback();
			}
			return mInstance;
		}
	}

	public static int _id;
	private void Awake(){
		Debug.Log("+++AdPayCallback Awake: ");
		mInstance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void handleResult(string result) {
		Debug.Log("+++AdPayCallback handleResult: "+result);
		if(!string.IsNullOrEmpty(result)){
			string[] str = result.Split(',');
			if("1".Equals(str[0])){
				Debug.Log("+++AdPayCallback payId : "+str[1]);
				Debug.Log("+++AdPayCallback payStr : "+str[2]);


				if(callback_Int != null || callback_Str != null)
                {
                    if (callback_Str != null)
                        callback_Str(str[2]);
                    if (callback_Int != null)
                        callback_Int(int.Parse(str[1]));
					callback_Int = null;
					callback_Str = null;
				}
			}
		}

	}

	/// <summary>
	/// With debug on, the callback fires at once with the value Pay stored in _pay, without waiting
	/// for a native result.
	/// </summary>
	public void SetCallback(Action<string> action){
		callback_Str = action;
		if (Adunion4Unity.debug) {
			callback_Str (_pay); 
		}
	}

	public void SetCallback(Action<int> action){
		callback_Int = action;
		if (Adunion4Unity.debug) {
			callback_Int (_id); 
		}

	}
}
