/*
 * Wraps the Android ad and payment bridges behind a lazily created singleton. The first Instance
 * access looks up the Java classes and current activity, initializes both native sides and creates
 * the two callback GameObjects whose names the native code uses to report results. Game code then
 * calls it for banners, full-screen and video ads, payments, toasts and named on-screen icons
 * drawn by the native layer. The static iconName records the icon currently shown, which click
 * checks, the loading cycle and reward flows compare against. Prize and motorcycle unlock counters
 * live in PlayerPrefs and drop by one per completed video callback.
 */
using System;

using UnityEngine;



public class Adunion4Unity
{
	public bool mainPageTemp = true;

	//true debug
	public static readonly bool debug = false;

	//ad
	private static Adunion4Unity mInstance;

	private readonly string AndroidAdClassName = "com.oldaimport.AriLienOld";
	private readonly string AndroidPayClassName = "edccom.mostold.PayLikeOldst";

	private readonly string UnityPlayerName = "com.unity3d.player.UnityPlayer";

	private AndroidJavaClass mAndroidAdClass;

	private AndroidJavaClass mAndroidPayClass;

	private AndroidJavaObject mAndroidGameObj;

	private AndroidJavaObject mActivity;

	private AndroidJavaObject mWindow;
	/// <summary>
	/// PlayerPrefs key: banners and full-screen ads only show while it is 0 (the default), and
	/// AdVedioCallBack skips delayed ads when it is 1.
	/// </summary>
	public static readonly String VIDEO_STR = "AdFree"; 

	#region  Task-------------

	/// <summary>
	/// show video icon
	/// </summary>
	private bool isShowVideoIcon = false;

	public static int gameReward = 1;

	public static String iconName = "";

	/// <summary>
	/// Receives the previous iconName each time a new icon is shown.
	/// </summary>
	public static String historyIcon = "";

	//whether show last icon again
	public static bool hide = false;

	//prizes
	private readonly String PRIZE_NAME1 = "CBZ 250Y";
	private readonly String PRIZE_NAME2 = "CBN 1000R";
	private readonly String PRIZE_NAME3 = "HD FROD";

	/// <summary>
	/// PlayerPrefs keys counting how many more video callbacks each prize needs; their defaults are
	/// 1, 3 and 5.
	/// </summary>
	private String prefs_str1 = "prize1";
	private String prefs_str2 = "prize2";
	private String prefs_str3 = "prize3";

	//Loading img
	private string loadingImg1 = "loading1_icon";
	private string loadingImg2 = "loading2_icon";
	
	#endregion
	#region Game Reborn
	/// <summary>
	/// Substrings that identify prize icons; CheckPushedIconName tests iconName against them.
	/// </summary>
	private readonly string[] prizeIcons = new string[]{"cbn_icon","cbz_icon","ford_icon"};
	#endregion

	/// <summary>
	/// instance
	/// </summary>
	public static Adunion4Unity Instance
	{
		get
		{
			// Init runs only on this first access, so native init and callback GameObject creation
			// happen once while the static instance lives.
			if (mInstance == null)
			{
				mInstance = new Adunion4Unity();
				mInstance.Init();
			}
			return mInstance;
		}
	}
	//AnroidJavaClass对应的代码是Android底层代码
	//AndroidJavaObject对应的是java类

	/// <summary>
	/// ini
	/// </summary>
	private void Init()
	{
		if (mAndroidAdClass == null)
			mAndroidAdClass = new AndroidJavaClass(AndroidAdClassName);
		if (mAndroidPayClass == null)
			mAndroidPayClass = new AndroidJavaClass(AndroidPayClassName);


		// The activity must be obtained before the init calls, which take it as their argument;
		// each native call is skipped if its lookup gave null.
		if (mActivity == null)
		{
			using (var androidClass = new AndroidJavaClass(UnityPlayerName))
			{
				mActivity = androidClass.GetStatic<AndroidJavaObject>("currentActivity");//获取java上下文
			}
		}

		if (mAndroidAdClass != null && mActivity != null)
			mAndroidAdClass.CallStatic("init", mActivity); //调用android上下文
		if(mAndroidPayClass != null && mActivity != null)
			mAndroidPayClass.CallStatic("onCreate", mActivity);
		if (mWindow == null && mActivity != null)
			mWindow = mActivity.Call<AndroidJavaObject>("getWindow");
		
		// ad callback gameobj
		GameObject gameObject = new GameObject ();
		// The native ad class is given this GameObject's name to address AdVedioCallBack, so the
		// name and the component must stay on the same object.
		gameObject.name = "AdVedioCallBack";
		SetHandleName (gameObject.name);
		gameObject.AddComponent<AdVedioCallBack>();

		//pay callback gameobj
		GameObject payGameObject = new GameObject ();
		payGameObject.name = "PayCallback";
		if(mAndroidPayClass != null)
			mAndroidPayClass.CallStatic("setHandleName", payGameObject.name);

		payGameObject.AddComponent<AdPayCallback>();
	}

	//set ad callback method name
	private void SetHandleName(string name) {
		mAndroidAdClass.CallStatic ("setHandleName",mActivity, name);
	}

	#region  Interface
	/// <summary>
	/// moblie save pos
	/// </summary>
	//banner
	public void ShowBanner(string position){
		if (PlayerPrefs.GetInt (VIDEO_STR, 0) == 0) {
            //debug
            Debug.Log("+++ ShowBanner: " + position);
			mAndroidAdClass.CallStatic ("showBanner", mActivity,position);
		}
	}

	public void CloseBanner(){
        //debug
        Debug.Log("+++ CloseBanner:");
        mAndroidAdClass.CallStatic("closeBannerAd", mActivity);
	}

	/// <summary>
	/// show fullAD
	/// type 1-10 whatever; type 10 will auto delay 0.1s invoke
	/// </summary>

	public void ShowFullScreenAd(string type){
		if (PlayerPrefs.GetInt (VIDEO_STR, 0) == 0) {
			//debug
			Debug.Log ("+++ ShowFullScreenAd: " + type);
            
			if (!debug) {
				mAndroidAdClass.CallStatic ("showFullAd", mActivity, type);
			} 
		}
	}

	/// <summary>
	/// show video ad
	/// 1 try 2 reward
	/// </summary>	

	public void ShowVideoAd(string type){
        //debug
        Debug.Log("+++ ShowVideoAd: " + type);
        
        if (!debug) {
            mAndroidAdClass.CallStatic("showVideo", mActivity, type);
        }
	}

	//quit
	public void ExitGame(){
		if (mAndroidAdClass != null) {
            //debug
            Debug.Log("+++ ExitGame: ");
            
            mAndroidAdClass.CallStatic ("showExitDialog", mActivity, "Are you sure to exit game?");
		}
	}

	//share image
	public void ShareFB(){
        //debug
        Debug.Log("+++ ShareFB");
        
        mAndroidAdClass.CallStatic ("shareFb", mActivity);
	}
	
	//pay and callback
	public void Pay(int payid){
        //debug
        Debug.Log("+++ pay id: "+payid);
        
		// In debug mode the id is stored so AdPayCallback.SetCallback can replay it without a
		// native result.
		if (debug) {
			AdPayCallback._id = payid;
		}
		if(mAndroidPayClass != null)
			mAndroidPayClass.CallStatic("doCharge", payid);
	}

	public void Pay(int payid,string payStr){
        //debug
        Debug.Log("+++ pay id: "+payid);
        Debug.Log("+++ pay str: "+payStr);
        
        if (debug) {
			AdPayCallback._id = payid;
			AdPayCallback._pay = payStr;
		}
		if(mAndroidPayClass != null)
			mAndroidPayClass.CallStatic("doCharge", payid,payStr);
	}

	//toast
	public void Toast(String msg){
	    //debug
	    Debug.Log("+++ Show Toast:" + msg);
	    mAndroidAdClass.CallStatic("showAlertDialog", msg);
	}

	#endregion

	#region Task

	/// <summary>
	/// show icon no animation
	/// </summary>
	/// <param name="imgName">Img name.</param>
	/// <param name="position">Position1-xia 2-zhong 3-shang.</param>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	/// <param name="w">The width.</param>
	/// <param name="h">The height.</param>
	/// <param name="animation">If set to <c>true</c> animation.</param>
	public void ShowVideoIcon(string imgName,string position,int x,int y,int w,int h,bool animation){
		//debug
		Debug.Log("+++ ShowVideoIcon:" + imgName);
		// Marks the icon as shown so CheckInVideoIconArea asks the native side about taps, and
		// moves the old iconName into historyIcon.
		isShowVideoIcon = true;
		Adunion4Unity.hide = false;
		//record history icon
		Adunion4Unity.historyIcon = Adunion4Unity.iconName;
		Adunion4Unity.iconName = imgName;

		mAndroidAdClass.CallStatic("showVideoIcon", imgName,position
			,x,y,w,h,animation);
	}
	/// <summary>
	/// Refreshs the state.
	/// </summary>
	public void HiddenVideoIcon(){
		//debug
		Debug.Log ("+++ Hide icon");
		isShowVideoIcon = false;
		Adunion4Unity.iconName = "";
		mAndroidAdClass.CallStatic ("hiddenVideoIcon");
	}

	/// <summary>
	/// Hides the icon natively but, unlike HiddenVideoIcon, keeps iconName, so checks based on the
	/// name still see the last icon.
	/// </summary>
	public void PartHideViideoIcon(){
		//debug
		Debug.Log ("+++ Part hide icon");
		isShowVideoIcon = false;
		mAndroidAdClass.CallStatic ("hiddenVideoIcon");
	}
	/// <summary>
	/// check if click in icon area
	/// return boolean
	/// </summary>
	public bool CheckInVideoIconArea(){
		if (!isShowVideoIcon) {
			return false;
		}
		// Only the first touch, in its Began phase, counts, so a held finger is reported once.
		if (Input.touchCount > 0) {
			if (Input.GetTouch (0).phase == TouchPhase.Began) {
				float x = Input.GetTouch (0).position.x;
				float y = Input.GetTouch (0).position.y;
				bool flag = mAndroidAdClass.CallStatic<bool> ("checkVideoIconClick",x,y);
				//debug
				Debug.Log("*** CheckInVideoIconArea : x: "+x+" y: "+y+"flag: "+flag);
				// A tap that misses a prize icon hides it and clears iconName.
				if(!flag && CheckPushedIconName()){
					HiddenVideoIcon();
				}
				return flag;
			}
		}
		return false;
	}

	public bool CheckPushedIconName(){
		foreach (var icon in prizeIcons) {
			if(Adunion4Unity.iconName.Contains(icon))
				return true;
		}
		return false;
	}

	/// <summary>
	/// login facebook page method
	/// </summary>
	public void LoginFB(){
		// notLogin is set only by SetTime when the day of month changes; while it stays true,
		// every call shares.
		if (notLogin) {
			ShareFB ();
			return;
		}
		//debug
		Debug.Log("+++ Had share today");

	}

	/// <summary>
	/// oneday set nologin to false
	/// </summary>
	public void SetTime(){
		//debug
		Debug.Log("+++ current day:"+System.DateTime.Now.Day);

		// Only the day of month is compared: a stored 5 and a current day of 5 in another month
		// leave notLogin unchanged.
		if (System.DateTime.Now.Day != PlayerPrefs.GetInt("last_time", 0)) {
			notLogin = true;
		}
		PlayerPrefs.SetInt ("last_time", System.DateTime.Now.Day);
	}
	/// <summary>
	/// if show the ad icon time is bigger than 60s return true
	/// </summary>
	public bool IfShowIcon(){
		// lastIcon is static and starts at 0, so the first call after 60 seconds of runtime
		// returns true and restarts the window.
		if (Time.realtimeSinceStartup - lastIcon > cd) {
			lastIcon = Time.realtimeSinceStartup;
			return true;
		}
		return false;
	}

	/// <summary>
	///weapon icon show
	/// </summary>
	public void ShowWeaponIcon(){

		string icon1 = "cbz_icon";
		string icon2 = "cbn_icon";
		string icon3 = "ford_icon";

		// The icon suffix is the remaining count, e.g. prize1 at its default 1 shows cbz_icon1.
		// Prizes are offered strictly in order, a later one only after the earlier counts reach 0.
		int num1 = PlayerPrefs.GetInt (prefs_str1, 1);
		int num2 = PlayerPrefs.GetInt (prefs_str2, 3);
		int num3 = PlayerPrefs.GetInt (prefs_str3, 5);
		if (num1 > 0) {
			string imgName = icon1 + num1.ToString();
			ShowVideoIcon(imgName);
		} else if (num2 > 0) {
			string imgName = icon2 + num2;
			ShowVideoIcon(imgName);
		} else if (num3 > 0) {
			string imgName = icon3 + num3;
			ShowVideoIcon(imgName);
		}

	}
	/// <summary>
	/// weapon icon click call back
	/// </summary>
	/// <param name="act">Act.</param>
	public void VideoCallback_Weapon(Action act){
		// Acts on the first prize whose count is positive. Above 1 it decrements, toasts and
		// re-shows the icon with the new count; at 1 it sets 0, invokes act once and hides the
		// icon. E.g. prize2 at its default 3 unlocks on the third call. With all counts at 0,
		// nothing happens.
		int num1 = PlayerPrefs.GetInt (prefs_str1, 1);
		int num2 = PlayerPrefs.GetInt (prefs_str2, 3);
		int num3 = PlayerPrefs.GetInt (prefs_str3, 5);
		if (num1 > 1) {
			PlayerPrefs.SetInt (prefs_str1, num1 - 1);
			Adunion4Unity.Instance.Toast ("The prize " + PRIZE_NAME1 + " left:" + (num1 - 1) + " to unlock!");
			Adunion4Unity.Instance.ShowWeaponIcon ();
		} else if (num1 == 1 ) {
			PlayerPrefs.SetInt (prefs_str1, num1 - 1);
			Adunion4Unity.Instance.Toast ("Congratulations!\nThe Prize:" + PRIZE_NAME1 + " Unlocked!");
			act.Invoke ();
			HiddenVideoIcon ();
		}else if (num2 > 1 ) {
			PlayerPrefs.SetInt (prefs_str2, num2 - 1);
			Adunion4Unity.Instance.Toast ("The prize " + PRIZE_NAME2 + " left:" + (num2 - 1) + " to unlock!");
			Adunion4Unity.Instance.ShowWeaponIcon ();
		} else if (num2 == 1 ){
			PlayerPrefs.SetInt (prefs_str2, num2 - 1);
			Adunion4Unity.Instance.Toast ("Congratulations!\nThe Prize:" + PRIZE_NAME2 + " Unlocked!");
			act.Invoke ();
			HiddenVideoIcon ();
		}else if (num3 > 1 ) {
			PlayerPrefs.SetInt (prefs_str3, num3 - 1);
			Adunion4Unity.Instance.Toast ("The prize " + PRIZE_NAME3 + " left:" + (num3 - 1) + " to unlock!");
			Adunion4Unity.Instance.ShowWeaponIcon ();
		} else if (num3 == 1 ){
			PlayerPrefs.SetInt (prefs_str3, num3 - 1);
			Adunion4Unity.Instance.Toast ("Congratulations!\nThe Prize:" + PRIZE_NAME3 + " Unlocked!");
			act.Invoke ();
			HiddenVideoIcon ();
		}

	}

	/// <summary>
	/// start loading
	/// </summary>
	public void StartShowLoading(){
		// AdVedioCallBack.Update polls these two flags to show loading images and to hide them.
		startShow = true;
		stopShow = false;
	}

	/// <summary>
	/// stop loading
	/// </summary>
	public void StopShowLoading(){
		startShow = false;
		stopShow = true;
	}
	/// <summary>
	/// show loading img
	/// </summary>
	public void ShowLoadingImg(){
		// Moves through two steps only: with no loading icon it shows loadingImg1, after
		// loadingImg1 it shows loadingImg2, and once loadingImg2 is up further calls do nothing.
		if (!iconName.Contains ("loading")) {
			ShowVideoIcon (loadingImg1);
		}else if(iconName.Equals(loadingImg1)){
			ShowVideoIcon (loadingImg2);
		}
	}
	#endregion

	//temp reborn
	public bool OnBtnClick(GameObject temp){
		string buttonName = temp.name;
		Debug.Log("+ _ + Click "+ buttonName);
		
		switch (buttonName)
		{
			
			case ("Button - Social"):
				return false;
			case ("Button - Syncronize"):
				return false;
			case ("сhatButton"):
				return false;
			default:
				return true;
		}

	}
	public void ShowVideoRewardDlg(string words,int coin)
	{
		
		// words becomes the format string with {0} appended, e.g. "Got " and 50 give "Got 50".
		string msg = String.Format(words+"{0}", coin);
		Toast(msg);
	}
	#region Game icon pos

	/// <summary>
	/// Picks a native position code and rectangle for each icon family; the first matching test
	/// wins, and any other name uses the last layout.
	/// </summary>
	public void ShowVideoIcon(string imgName){
		if (imgName.Equals ("key_icon")) {
			ShowVideoIcon (imgName, "22", 50, 90, 300, 87, false);
		}else if(imgName.Equals ("double_icon") || imgName.Equals ("penta_icon")){
			ShowVideoIcon (imgName, "23", 93, 50, 300, 87, false);
		}else if(imgName.Equals("reward_icon") || imgName.Contains("gold_icon")){
			ShowVideoIcon (imgName, "25", 10, 9, 201, 80, false);
		}else if(imgName.Contains("cbn_icon") || imgName.Contains("cbz_icon") ||imgName.Contains("ford_icon")){
			ShowVideoIcon (imgName, "26", 50, 50, 722, 400, false);
		}else if(imgName.Contains("loading")){
			ShowVideoIcon (imgName, "1", 50, 50, 1280, 720, false);
		}else if(imgName.Contains("moto_icon")){
			ShowVideoIcon (imgName, "26", 90, 20, 300, 119, false);
		}else{
			ShowVideoIcon (imgName, "14", 50, 100, 680, 110, false);
		}

	}

	public bool ClickTheSDKImg(string img){
		if (CheckInVideoIconArea ()) {
			// Calling this also runs CheckInVideoIconArea's hiding of a missed prize icon; the
			// match here is exact, while ClickVagueImg accepts a substring.
			return img == Adunion4Unity.iconName;
		}
		return false;
	}

	public bool ClickVagueImg(string img){
		if (CheckInVideoIconArea ()) {
			return Adunion4Unity.iconName.Contains (img);
		}
		return false;
	}
	#endregion
	#region privatemethod
	
	public void PrintChild(Transform trans){
		string childName = ""; 
		// Recurses depth-first, so each descendant logs its own children before its parent's line
		// is logged.
		foreach (Transform child in trans) {
			childName += child.name+"\n";
			if(child != null)
				PrintChild(child);
		}
		Debug.Log ("+++ GameObject "+trans.name+" children:"+childName);
	}
	public void HideGameObjectByName(GameObject go,string[] name){
		foreach (Transform child in go.transform) {
			foreach(string str in name)
			if(str.Equals(child.name)){
				Debug.Log("+++ Hide child:"+str);
				child.gameObject.SetActive(false);
			}
		}
	}
	public void RandomMulty()
	{
		
		// Integer Range(1,11) yields 1 to 10, so 1 to 6 (60%) give 1 and 7 to 10 (40%) give 4.
		int index = UnityEngine.Random.Range(1,11);
        
		if (index<7) 
		{
			gameReward=1;
		}
		else
		{
			gameReward=4;
		}
	}

	#region  Task--------
	private bool notLogin = false;

	public static readonly float cd = 60;

	public static float lastIcon = 0;

	public bool startShow = false; 

	public bool stopShow = false;
	#endregion
	
	/// <summary>
	/// //convert utc
	/// </summary>
	/// <returns>The data time long.</returns>
	public static System.Int64 ConvertDataTimeLong()
	{
		System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1, 0, 0, 0, 0));

		//你的时间
		return (System.Int64)(DateTime.Now - startTime).TotalSeconds;
	}
	
	public static System.Int64 GetFakeServerTime()
	{
		// Unlike ConvertDataTimeLong, this subtracts the unshifted epoch from local now, so the
		// result includes the local UTC offset; dividing ticks truncates to whole seconds.
		System.DateTime time = new System.DateTime(1970, 1, 1);
		//你的时间
		return (DateTime.Now - time).Ticks / TimeSpan.TicksPerSecond;
	}

	#endregion

		#region motopath

	public string SetText(string text,string value,string returnText){
		if (text.Equals (value)) {
			return returnText;
		} else {
			return text;
		}
		
		}

	#region Task

	public void ShowMotoIcon(int index){
		// MotoIndex holds the last unlocked motorcycle, and only that index or the next one gets
		// an icon. Indexes 1-5 always show moto_icon1. Higher ones show their remaining count,
		// with a default of 3, 5 or 10 by range, e.g. index 7 with no pref shows moto_icon3.
		int phase = PlayerPrefs.GetInt("MotoIndex",0);
		if (index >= phase && index <= phase+1) {
			if (index >= 1 && index <= 5) {
				ShowVideoIcon("moto_icon1");
				return;
			}
			int defaultVal = 0;
			if (index >= 6 && index <= 17) {
				defaultVal = 3;
			}
			if (index >= 18 && index <= 24) {
				defaultVal = 5;
			}
			if (index >= 25) {
				defaultVal = 10;
			}
			ShowVideoIcon ("moto_icon"+PlayerPrefs.GetInt("MotoIndex"+index.ToString (),defaultVal)); 
		}
		
		
	}
	
	public void VideoCallback_MotoPrefs(Action act){
		// These defaults match ShowMotoIcon's ranges, so the count shown and the count decremented
		// agree.
		int index = GameStateManager.selectedMotorIndex;
		int defaultValue = 0;
		if (index >= 1 && index <= 5) {
			defaultValue = 1;
		}
		if (index >= 6 && index <= 17) {
			defaultValue = 3;
		}
		if (index >= 18 && index <= 24) {
			defaultValue = 5;
		}
		if (index >= 25) {
			defaultValue = 10;
		}
		int num = PlayerPrefs.GetInt ("MotoIndex"+index.ToString (), defaultValue);
		// Above 1 the count drops by one and the icon is re-shown. At 1 the count becomes 0,
		// MotoIndex advances to the selected index, act runs once and a gold icon replaces the
		// moto icon. A count of 0 does nothing.
		if (num >1) {
			PlayerPrefs.SetInt ("MotoIndex"+index.ToString (), num-1);
			Adunion4Unity.Instance.Toast ("The motorcycle left:"+(num-1)+ " to unlock!");
			Adunion4Unity.Instance.ShowMotoIcon (index);
		}else if( num == 1  ){
			PlayerPrefs.SetInt ("MotoIndex"+index.ToString (), num-1);
			PlayerPrefs.SetInt ("MotoIndex", GameStateManager.selectedMotorIndex);
			Adunion4Unity.Instance.Toast ("Congratulations!\nThe new motorcycle unlocked!");
			act.Invoke ();
			ShowRewardIcon ();
		}
	}

	public void ShowRewardIcon(){

		int index = PlayerPrefs.GetInt("MotoIndex",0);
		//debug
		Debug.Log("+++ motoIndex:"+ index);
		// The ranges cover every int without overlap, so exactly one gold icon is shown; an index
		// of 0 or below falls in the first.
		if (index <= 5) {
			ShowVideoIcon("gold_icon2");
		}
		if (index >= 6 && index <= 17) {
			ShowVideoIcon("gold_icon10");
		}
		if (index >= 18 && index <= 24) {
			ShowVideoIcon("gold_icon20");
		}
		if (index >= 25) {
			ShowVideoIcon("gold_icon50");
		}
	}
	#endregion

	#endregion
}
