/*
 * Runs on a persistent GameObject that receives video-ad results from the native side and runs
 * timed ad and icon actions through the Adunion4Unity facade. A result starting with "1" fires the
 * registered action once and then clears it. Coroutines delay full-screen ads, icons or arbitrary
 * actions. Update polls a pause timestamp to show a full-screen ad after three seconds of pause,
 * and steps the loading image while loading is flagged.
 */
using System;
using System.Collections;
using UnityEngine;

public class AdVedioCallBack : MonoBehaviour {

	private Action callback;

	private static AdVedioCallBack mInstance;

	public static AdVedioCallBack Instance{
		get {
			if (mInstance == null) {
				mInstance = new AdVedioCallBack();
			}
			return mInstance;
		}
	}
	private void Awake(){
		Debug.Log("+++ AdVedioCallBack Awake \nScreen width:"+Screen.width+"  height:"+Screen.height);
		mInstance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void handleResult(string result) {
		Debug.Log("+++AdVedioCallBack handleResult: "+result);
		if(!string.IsNullOrEmpty(result)){
			string[] str = result.Split(',');
			if("1".Equals(str[0])){
				Debug.Log("+++AdVedioCallBack str : "+str[0]);
				if(callback != null)
				{
					callback();
					callback = null;
				}
			}
		}
	}

	public void SetCallback(Action action){
		callback = action;
		if (Adunion4Unity.debug) {
			action ();
		}
	}

	public void StartAdDelay(string type){
		// Skipped when the VIDEO_STR pref is 1; ShowFullScreenAd separately requires it to be 0.
		if (PlayerPrefs.GetInt (Adunion4Unity.VIDEO_STR, 0) != 1) {
			StartCoroutine (AdDelay (type));
		}
	}

	readonly private float AD_DELAY_TIME = 0.3f;
	
	private IEnumerator AdDelay(string type)
	{

		//debug
		Debug.Log("+++ ad delay "+AD_DELAY_TIME+"s");
		
		yield return new WaitForSeconds(AD_DELAY_TIME);
		Adunion4Unity.Instance.ShowFullScreenAd(type);
	}

	public void StartIconDelay(string name,float time){
		StartCoroutine (IconDelay (name,time));
	}

	private IEnumerator IconDelay(string name,float time)
	{
		//debug
		Debug.Log("+++ icon delay "+time+"s");
		
		yield return new WaitForSeconds(time);
		Adunion4Unity.Instance.ShowVideoIcon (name);

	}

	public void StartAction(Action act,float time){
		StartCoroutine(ActDelay(act,time));
	}

	private IEnumerator ActDelay(Action act,float time)
	{
		//debug
		Debug.Log("+++ action delay "+time+"s");
		
		yield return new WaitForSeconds(time);
		act();
		
	}


	readonly private float PAUSE_TIME = 3.0f;

	private bool pause = false;

	private float pauseTime = 0.0f;

	private float showLoading = 0.0f;

	private bool canShow = false;

	readonly private float LOADING_CD = 10.0f;

	public void SetPause(){
		pause = true;
		pauseTime = Time.realtimeSinceStartup;
	}

	public void CancelSetPause(){
		pause = false;
	}

	private void ShowPauseDelayAd(){
		// Real time keeps counting while timeScale is zero; clearing pause means one ad per
		// SetPause call.
		if (pause && Time.realtimeSinceStartup - pauseTime >= PAUSE_TIME) {
			Adunion4Unity.Instance.ShowFullScreenAd ("11");
			pause = false;
		}
	}

	/// <summary>
	/// 移动端专用update
	/// </summary>
	void Update()
	{
		ShowPauseDelayAd ();
        
		// Opens a show window at most once per LOADING_CD seconds: showLoading starts at 0, so the
		// first frame after ten seconds of runtime sets canShow, and the check below shows one
		// image and closes the window.
		if (Adunion4Unity.Instance.startShow && !canShow && Time.realtimeSinceStartup - showLoading >= LOADING_CD) {
			showLoading = Time.realtimeSinceStartup;
			canShow = true;
		}
        
		if (Adunion4Unity.Instance.startShow && canShow) {
			Adunion4Unity.Instance.ShowLoadingImg ();
			canShow = false;
		}
        
		// HiddenVideoIcon clears iconName, so this hides a loading icon once rather than every
		// frame.
		if (Adunion4Unity.Instance.stopShow && Adunion4Unity.iconName.Contains("loading")) {
			Adunion4Unity.Instance.HiddenVideoIcon();
		}
	}
	
}
