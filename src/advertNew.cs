using System; 
using System.Collections.Generic;
using UnityEngine;
using Facebook.MiniJSON;//JSON package

using ByteDance.Union;

//The script to control the in game ads
public class advertNew: MonoBehaviour{
	/// <summary>
	/// Set by the first instance's Awake; the callback classes below reach game state through this
	/// rather than through their own stored reference.
	/// </summary>
	public static advertNew instance;

	#region iOS//Declare the Ad unit ID
	public string rewardedID_iOS;
	public string interstitialID_iOS;
	#endregion
	
	#region Android//Declare the Ad unit ID
	public string rewardedID_Android;
	public string interstitialID_Android;
	#endregion

	#region LightGameSDK
	public string appID_Android;
	public string channelName_Android;
	#endregion
	
	//the feature the rewarded ad video is for, used in log
	public string rewardedVideoFor;
	
	/// <summary>
	/// Supplies fixed placeholder key/value pairs to the SDK; both dictionaries are rebuilt on
	/// every call.
	/// </summary>
	private class LGAppParam : ILGAppParam {
	    /// <summary>
	    /// 提供敏感信息的SSID给穿山甲SDK
	    /// </summary>
	    /// <returns></returns>
	    public Dictionary<string, string> GetAppSSIDs() {
	       Dictionary<string, string> ssidDict = new Dictionary<string, string>();
	       // 自行获取敏感信息，减少用户授权弹窗
	       ssidDict.Add("lg_param_ssid_key", "lg_param_value");
	       return ssidDict;
	    }
	
	    /// <summary>
	    /// 提供app扩展参数给穿山甲SDK
	    /// </summary>
	    /// <returns></returns>
	    public Dictionary<string, string> GetExtraParams() {
	    Dictionary<string, string> ExtraDict = new Dictionary<string, string>();
	    // 自行获取扩展参数，用于穿山甲广告特效投放
	    ExtraDict.Add("lg_param_exra_key", "lg_param_value");
	    return ExtraDict;
	    }
	}
	
	/// <summary>
	/// Receives the result of a video share; only success has a game effect.
	/// </summary>
	private class DouYinShareCallback : ILGDouYinShareCallback {
	    private advertNew advert;
	
	    public DouYinShareCallback(advertNew advert) {
	        this.advert = advert;
	    }
	
	    /// <summary>
	    /// 抖音分享失败回调
	    /// </summary>
	    public void OnFail(LGDouYinShareResult shareResult) {
	        Debug.Log("example douyinshare OnFail" + shareResult.Errno + ",errmsg:" + shareResult.ErrMsg);
	        // 分享失败回调
	    }
	
	    /// <summary>
	    /// 抖音分享成功回调
	    /// </summary>
	    public void OnSuc(LGDouYinShareResult shareResult) {
		    
			//give reward if shared the game
			advertNew.instance.gcScript.giveShareReward();
	        // The share reward is granted before logging, so an exception in the log line cannot
	        // cancel it.
	        Debug.Log("example douyinshare OnSuc StayInDouYin:" + shareResult.Errno + ",errmsg:" + shareResult.ErrMsg + ",StayInDouYin:" + shareResult.StayInDouYin);
	        // 分享成功回调
	    }
	    
	    /// <summary>
	    /// Lists the saved file paths for the log only; nothing else uses them.
	    /// </summary>
	    public void OnSaveAlbum(List<string> filePathList) {
	        Debug.Log("example douyinshare OnSaveAlbum");
	        foreach (string item in filePathList) { 
	            Debug.Log("example douyinshare OnSaveAlbum item:" + item);
	        }
	    }
	
	}
	
	LightGameSDK LGSDK;
	/// <summary>
	/// Created lazily so that Init, ads, recording and sharing all go through the same SDK object;
	/// assigning null makes the next read build a fresh one.
	/// </summary>
	public LightGameSDK LightGameSDK
	{
	    get
	    {
	        if (LGSDK == null)
	        {
	            LGSDK = new LightGameSDK();
	        }
	        return LGSDK;
	    }
	    set
	    {
	        LGSDK = value;
	    }
	}
	
	/// <summary>
	/// Receives screen-recording results; a success stores the file path that DyShare later
	/// attaches.
	/// </summary>
	private class ScreenRecordCallback : ILGScreenRecordCallback {
	    private advertNew advert;
	    private LightGameSDK lGSDK;
	
	    public ScreenRecordCallback(advertNew advert, LightGameSDK lGSDK)
	    {
	        this.advert = advert;
	        this.lGSDK = lGSDK;
	    }
	
	    /// <summary>
	    /// 录屏失败 
	    /// </summary>
	    public void OnFail(LGScreenRecordResult recordResult)
	    {
			
			//reset recording
			advertNew.instance.gcScript.recording = false;
	        // Clearing the flag lets the game start a new recording after a failure.
	        Debug.Log("example screen record OnFail : " + recordResult.Errno + ",errmsg:" + recordResult.ErrMsg);
	    }
	
	    /// <summary>
	    /// 录屏成功
	    /// </summary>
	    public void OnSuc(LGScreenRecordResult recordResult)
	    {
	        Debug.Log("example screen record OnSuc RecordFilePath:" + recordResult.RecordFilePath + recordResult.Errno + ",errmsg:" + recordResult.ErrMsg);
	        // Overwritten by each successful recording, so a share always sends the latest clip.
	        advertNew.instance.recordingPath = recordResult.RecordFilePath;
	    }
	
	    /// <summary>
	    /// 视频编辑进度监听回调
	    /// <param name="progress">进度百分比</param>
	    /// </summary>
	    public void OnEditingProgress(int progress)
	    {
	        // 视频编辑进度监听
	        // 点击停止录制视频后，SDK会对当前视频进行编辑，编辑视频进度可通过该回调（(int)方法的传参）监听
	    }

	    public void AutoStopRecod(LGScreenRecordResult recordResult) {
	        // 自动停止录制回调
	    }

	}

	/// <summary>
	/// The type argument is not used; the share type is always VIDEO. If no recording has
	/// succeeded, recordingPath is still null when it is added.
	/// </summary>
	private void DyShare(LGDouyinShareDTO.Type type)
	{
	    LGDouyinShareDTO dyShareDTO = new LGDouyinShareDTO();
	    // 设置分享类型
	    dyShareDTO.SetShareType(LGDouyinShareDTO.Type.VIDEO);
	
	    // 添加分享文件
	    dyShareDTO.AddFilePath(instance.recordingPath);

	    // 回跳类名
	    dyShareDTO.SetBackClass(GetActivityClassPath(LightGameSDK.GetActivity()));
	
	    // The mini-app title, description, id and URL below are fixed placeholder strings.
	    dyShareDTO.SetDyMicroAPPInfo(BuildDyMicroAPPInfo());
	    LightGameSDK.DouYinShare(dyShareDTO, new DouYinShareCallback(this));
	}
	
	private void ScreenRecord(LGScreenRecordOperate operate)
	{
	    // 录屏操作
	    LGScreenRecordDTO lgScreenRecordDTO = new LGScreenRecordDTO();
	    // 设置录屏的操作类型 STATR：开始录屏 STOP：结束录屏
	    lgScreenRecordDTO.Operate = operate;
	    LightGameSDK.ScreenRecordOperate(lgScreenRecordDTO, new ScreenRecordCallback(this, LightGameSDK));
	}
	
	private string GetActivityClassPath(AndroidJavaObject activityObj)
	{
	    // Returns the running activity's class name so the share can come back to it.
	    return activityObj.Call<AndroidJavaObject>( "getComponentName").Call<string>("getClassName");
	}
	
	private LGDouyinShareDTO.DyMicroAPPInfo BuildDyMicroAPPInfo()
	{
	    LGDouyinShareDTO.DyMicroAPPInfo dyMicroAPPInfo = new LGDouyinShareDTO.DyMicroAPPInfo();
	    dyMicroAPPInfo.SetAppTitle("当当网小程序标题");
	    // 描述必填  最多不超过40个汉字，80个字符
	    dyMicroAPPInfo.SetDescription("当当网小程序描述");
	    // 小程序必填  字符串（你在抖音小程序对应的appid）
	    dyMicroAPPInfo.SetAppId("YOUR_DOUYIN_APP_ID");
	    // 小程序必填  字符串，应用跳转链接。一般为"sslocal://"开头
	    dyMicroAPPInfo.SetAppUrl("sslocal://microapp?app_id=YOUR_DOUYIN_APP_ID");
	    return dyMicroAPPInfo;
	}

	[System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "CC0022",
	    Justification = "CC0022: should dispose object",
	    MessageId = "Microsoft.Design", Scope = "member",
	    Target = "mINativeAdManager")]
	public AndroidJavaObject GetNativeAdManager()
	{
	    // Cached after the first call; the Android proxy is fetched only once.
	    if (mNativeAdManager != null)
	    {
	        return mNativeAdManager;
	    }
	
	    if (activity == null)
	    {
	        // activity is filled here but not otherwise read in this method.
	        activity = LightGameSDK.GetActivity();
	    }
	
	    AndroidJavaClass nativeAdManagerProxyClass = new AndroidJavaClass("com.bytedance.android.NativeAdManager");
	    mNativeAdManager = nativeAdManagerProxyClass.CallStatic<AndroidJavaObject>("getNativeAdManager");
	     
	    return mNativeAdManager;
	}
	
	private AndroidJavaObject mNativeAdManager;
	private AndroidJavaObject activity;


	#region preVariables	
	public GlobalControl gcScript;
	
	public float timer; //time variable counting played time single round, used for delay after ads
	public int gameOverCount; //the count for battle (die and continue after watching ads) count
	private bool giveReward;
	
	public LGRewardVideoAd lgRewardVideoAd;
	public LGFullScreenVideoAd lgFullScreenVideoAd;
	
	//save the recorded path
	private string recordingPath;
	
	#endregion
	
	//the awake function
	void Awake(){
		// Singleton: a duplicate from a reloaded scene destroys itself before DontDestroyOnLoad,
		// so only one instance survives scene loads.
		if(instance == null){
			instance = this;
		}else if (instance != this){
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad (gameObject);
		
		// Resets the saved play count to 0 on every app launch.
		ES2.Save(0, "gamePlayCount");
	}

	//Initialization function
	void Start(){
		
		// The SDK must be initialised before any ad request.
		Init();
		
		// Ads are requested 2 seconds after Start rather than immediately.
		Invoke("loadAds", 2f);
		
		//for logging
		LGGameReportHelper.OnEventLogin("gameStart", true);
	}


	//update loop, used for the reload delay
	void Update(){
		// Polled every frame: once a rewarded ad is loaded, the reward buttons are shown. The flag
		// is set only here, so clearing it elsewhere re-shows the buttons.
		if(gcScript && !gcScript.rewardedAdReady && lgRewardVideoAd != null){
			gcScript.rewardedAdReady = true;
			foreach (GameObject obj in gcScript.rewardedAdBtns) {
				obj.SetActive(true);
			}
		}
		// Counts up to 30 seconds and then stops; gameState("hide") sets it back to 0.
		if(timer < 30){ //max wait time twice, when timer equals or bigger than 30
			timer += Time.deltaTime;
		}
	}
	
	public void loadAds(){ //load all ads needed in the game
		LoadRewardAdV();
		LoadFullScreenVideoAdV();
	}
	
	#region PublicTrigger
	//function for trigger rewarded videos
	public void showRewardedVideo(string feature){
		// Saved before the null check, so OnAdClose uses the most recent request even when no ad
		// was shown.
		rewardedVideoFor = feature; //pass the feature the video is for
		if(lgRewardVideoAd != null){

			//for logging
			Dictionary<string,string> eventParams = new Dictionary<string,string>();
			eventParams.Add("lev", gcScript.curLvl.ToString());
			eventParams.Add("ad_type", "reward video");
			eventParams.Add("ad_position", feature);
			// ad_reason is added only for the five known features; any other value logs without
			// it.
			switch (feature){
				case "reward":
					eventParams.Add("ad_reason", "Game Over Screen");
				break;
				case "trial":
					eventParams.Add("ad_reason", "Shop Screen");
				break;
				case "menuSkinTrial":
					eventParams.Add("ad_reason", "Main Menu Screen");
				break;
				case "coinBooster":
					eventParams.Add("ad_reason", "Main Menu Screen");
				break;
				case "staminaBooster":
					eventParams.Add("ad_reason", "Main Menu Screen");
				break;
			}
			string data = Json.Serialize(eventParams);
	        LGLogManager.OnEventV3("gt_ad_show", data);

			//show the rewarded ad video
			ShowRewardAd();
		}
	}
	
	//function for trigger interstitials
	public void showInterstitial(){
		//no interstitials is used anymore
	}


	//function use to communicate with Ad Manager to count the ad userate on game state
	public void gameState(string state){
		if (state == "show"){
			
		}else if (state == "hide"){
			
			// Both counters are reset whenever any ad closes, rewarded or full-screen.
			timer = 0; //reset the timer whenever ad is closed/hide
			gameOverCount = 0; //reset game over count whenever ad is closed/hide. That means after 3 battle (die and continue afterads), it will take 30 seconds to get another chance to watch video to continue
		}
	}
	#endregion
	
	// Use this for initialization.
	private void Init() {
	    Debug.Log("Init Light Game SDK");
	    // Only the Android app ID and channel are used.
	    LightGameConfig.Builder builder = new LightGameConfig.Builder()
	    .AppID(appID_Android)
	    .AppName(Application.productName)
	    .Channel(channelName_Android);
	    LightGameConfig config = builder.Build();
	    LightGameSDK.Init(config);
	    LightGameSDK.RequestPermissionIfNecessary();
	}
	
	/// <summary>
	/// 需要在点击按钮的方法中调用
	/// </summary>
	public void DyVideoShare()
	{
	    DyShare(LGDouyinShareDTO.Type.VIDEO);
	}
	
	/// <summary>
	/// 需要在点击按钮的方法中调用
	/// </summary>
	public void ScreenRecordStart()
	{
	    ScreenRecord(LGScreenRecordOperate.START);
	}
	
	/// <summary>
	/// 需要在点击按钮的方法中调用
	/// </summary>
	public void ScreenRecordStop()
	{
	    ScreenRecord(LGScreenRecordOperate.STOP);
	}

	/// <summary>
	/// 穿山甲获取奖励激励广告对象
	/// </summary>
	public void LoadRewardAdV() {
		//for logging
		Dictionary<string,string> eventParams = new Dictionary<string,string>();
		eventParams.Add("lev", gcScript.curLvl.ToString());
		eventParams.Add("ad_type", "Rewarded video");
		string data = Json.Serialize(eventParams);
        LGLogManager.OnEventV3("gt_ad_request", data);
		
	    // Orientation 1 means portrait. The load is skipped while an earlier ad is still held.
	    LoadRewardAd(1, rewardedID_Android);
	}

	/// <summary>
	/// 穿山甲获取全屏激励广告对象
	/// </summary>
	public void LoadFullScreenVideoAdV() {
		//for logging
		Dictionary<string,string> eventParams = new Dictionary<string,string>();
		eventParams.Add("lev", gcScript.curLvl.ToString());
		eventParams.Add("ad_type", "Interstitial video");
		string data = Json.Serialize(eventParams);
        LGLogManager.OnEventV3("gt_ad_request", data);
		
	    LoadFullScreenVideoAd(1, interstitialID_Android);
	}

		
	/// <summary>
	/// The early return means only one rewarded ad is held at a time; a new load happens only after
	/// ShowRewardAd or DisposeAds clears it.
	/// </summary>
	private void LoadRewardAd(int orientation, string codeID) {
	    if (lgRewardVideoAd != null) {
	        Debug.LogError("广告已经加载");
	        return;
	    }
	    LGAdManager adManager = LightGameSDK.GetADManager();
	    LGRewardVideoAdDTO lgRewardVideoAdDTO = new LGRewardVideoAdDTO();
	    lgRewardVideoAdDTO.SetCodeID(codeID);// 穿山甲获取的广告位代码ID
	    // User ID, reward name, amount and extra are fixed values sent with the request.
	    lgRewardVideoAdDTO.SetUserID("user123");
	    lgRewardVideoAdDTO.SetRewardName("金币"); // 奖励名称
	    lgRewardVideoAdDTO.SetRewardAmount(5);// 奖励数量
	    lgRewardVideoAdDTO.SetExtra("media_extra");
	    lgRewardVideoAdDTO.SetExpectedImageSize(new LGBaseConfigAdDTO.ExpectedImageSize(1080, 1920));
	    // 广告方向0：横屏 1：竖屏
	    lgRewardVideoAdDTO.SetVideoPlayOrientation(orientation);
	    // The request completes asynchronously: lgRewardVideoAd stays null until
	    // OnRewardVideoAdLoad runs.
	    adManager.LoadRewardVideoAd(lgRewardVideoAdDTO, new LGRewardVideoAdCallback(this));
	}
	
	private void LoadFullScreenVideoAd(int orientation, string codeID) {
	    if (lgFullScreenVideoAd != null) {
	        Debug.LogError("广告已经加载");
	        return;
	    }

	    LGAdManager adManager = LightGameSDK.GetADManager();
	    LGFullScreenVideoAdDTO lgFullScreenVideoAdDTO = new LGFullScreenVideoAdDTO();
	    lgFullScreenVideoAdDTO.SetCodeID(codeID);// 穿山甲获取的广告位代码ID
	    lgFullScreenVideoAdDTO.SetExpectedImageSize(new LGBaseConfigAdDTO.ExpectedImageSize(1080, 1920));
	    //广告方向0：横屏 1：竖屏
	    lgFullScreenVideoAdDTO.SetVideoPlayOrientation(orientation);
	    adManager.LoadFullScreenVideoAd(lgFullScreenVideoAdDTO, new LGFullScreenVideoAdCallback(this));
	}

	private class LGRewardVideoAdCallback : ILGRewardVideoAdCallback
	{
	    private advertNew advert;
	
	    public LGRewardVideoAdCallback(advertNew advert)
	    {
	        this.advert = advert;
	    }
	
	    /// <summary>
	    /// A load error is only logged; no retry follows, so the rewarded buttons stay hidden until
	    /// a later load succeeds.
	    /// </summary>
	    public void OnError(int code, string message)
	    {
	        Debug.LogError("OnRewardError: " + message);
	    }
	
		//the ad load successfully, then set the interaction callbacks, download callback, set the ad object to the variable in this script for recall
	    public void OnRewardVideoAdLoad(LGRewardVideoAd ad)
	    {
		    
			//for logging
			Dictionary<string,string> eventParams = new Dictionary<string,string>();
			eventParams.Add("lev", advertNew.instance.gcScript.curLvl.ToString());
			eventParams.Add("ad_type", "Rewarded video");
			string data = Json.Serialize(eventParams);
	        LGLogManager.OnEventV3("gt_ad_send", data);
		    
	        Debug.Log("OnRewardVideoAdLoad");
	        ad.SetInteractionCallback(new LGRewardAdInteractionCallback(this.advert));
	        ad.SetDownloadCallback(new LGAppDownloadCallback(this.advert));
	        // Making lgRewardVideoAd non-null is what makes Update show the reward buttons.
	        advert.lgRewardVideoAd = ad;
	        Debug.Log("type:" + advert.lgRewardVideoAd.GetInteractionType());
	    }
	}
	
	private class LGFullScreenVideoAdCallback : ILGFullScreenVideoAdCallback
	{
	    private advertNew advert;
	
	    public LGFullScreenVideoAdCallback(advertNew advert)
	    {
	        this.advert = advert;
	    }
	
	    public void OnError(int code, string message)
	    {
	        Debug.LogError("OnFullScreenError: " + message);
	    }
	
		//the ad load successfully, then set the interaction callbacks, download callback, set the ad object to the variable in this script for recall
	    public void OnFullScreenVideoAdLoad(LGFullScreenVideoAd ad)
	    {
		    
			//for logging
			Dictionary<string,string> eventParams = new Dictionary<string,string>();
			eventParams.Add("lev", advertNew.instance.gcScript.curLvl.ToString());
			eventParams.Add("ad_type", "Interstitial video");
			string data = Json.Serialize(eventParams);
	        LGLogManager.OnEventV3("gt_ad_send", data);
		    
	        Debug.Log("OnFullScreenAdLoad");
	        ad.SetInteractionCallback(new LGFullScreenAdInteractionCallback(this.advert));
	        ad.SetDownloadCallback(new LGAppDownloadCallback(this.advert));
	        advert.lgFullScreenVideoAd = ad;
	        Debug.Log("type:" + advert.lgFullScreenVideoAd.GetInteractionType());
	    }
	}

	public void ShowRewardAd() {
	    if (lgRewardVideoAd == null) {
	        Debug.LogError("请先加载广告");
	        return;
	    }
	    // The reference is dropped straight after showing, so a second tap cannot show the same ad
	    // again.
	    lgRewardVideoAd.ShowRewardVideoAd();
	    this.lgRewardVideoAd = null;
	}
	
	public void ShowFullScreenVideoAd() {
	}

	//release the loaded ad objects
	public void DisposeAds() {
	    if (lgRewardVideoAd != null) {
	        lgRewardVideoAd.Dispose();
	        lgRewardVideoAd = null;
	    }
	    if (lgFullScreenVideoAd != null) {
	        lgFullScreenVideoAd.Dispose();
	        lgFullScreenVideoAd = null;
	    }
	}
	
	/// <summary>
	/// Reward flow: OnVideoComplete sets giveReward, and OnAdClose pays it out once and clears it,
	/// so an ad closed early gives nothing.
	/// </summary>
	private class LGRewardAdInteractionCallback : ILGRewardAdInteractionCallback {
	    private advertNew advert;
	
	    public LGRewardAdInteractionCallback(advertNew advert) {
	        this.advert = advert;
	    }
	
		//ad is showing
	    public void OnAdShow() {
		    
	        Debug.Log("rewardVideoAd show");
			advertNew.instance.gameState("show");
	    }
	
	    public void OnAdVideoBarClick() {
	        Debug.Log("rewardVideoAd bar click");
	    }
	
		//when ad is closed, do something according to what the ad is for
	    public void OnAdClose() {
	        Debug.Log("rewardVideoAd close");
			advertNew.instance.gameState("hide");
			// The flag is cleared before paying, so a repeated close callback cannot pay twice.
			if (advertNew.instance.giveReward) {
				advertNew.instance.giveReward = false;
				// Paid according to the last rewardedVideoFor; an unknown value consumes the flag
				// without a reward.
				switch (advertNew.instance.rewardedVideoFor) {
					case "reward":
						//give double the coins and score earned on in game over screen
						advertNew.instance.gcScript.giveGameoverMoney(2);
						break;
					case "trial":
						//user does not want to buy this trial, but want to try for free
						advertNew.instance.gcScript.toggleTrial();
						break;
					case "menuSkinTrial":
						//give trial on the banner
						advertNew.instance. gcScript.enableSkinTrialPanel();
						break;
					case "coinBooster":
						//don't have sufficent coin to buy coin booster
						advertNew.instance.gcScript.activateCoinBooster();
						break;
					case "staminaBooster":
						//don't have sufficent coin to buy stamina booster
						advertNew.instance.gcScript.activateStaminaBooster();
						break;
				}
			}
			// The next rewarded ad is requested on close, so one closed early is replaced too.
			advertNew.instance.LoadRewardAdV();
	    }
	
		//video played to the end, set this to true so it will be used when the ad is closed
	    public void OnVideoComplete() {
	        Debug.Log("rewardVideoAd complete");
	        advertNew.instance.giveReward = true;
	    }
	
	    public void OnVideoError() {
	        Debug.LogError("rewardVideoAd error");
	    }

	    public void OnRewardVerify(bool rewardVerify, int rewardAmount, string rewardName) {
	        Debug.Log("verify:" + rewardVerify + " amount:" + rewardAmount + " name:" + rewardName);
	    }
	}
	
	private class LGFullScreenAdInteractionCallback : ILGFullScreenVideoAdInteractionCallback {
	    private advertNew advert;
	
	    public LGFullScreenAdInteractionCallback(advertNew advert) {
	        this.advert = advert;
	    }
	
	    public void OnAdShow() {
	        Debug.Log("fullScreenVideoAd show");
			advertNew.instance.gameState("show");
	    }
	
	    public void OnAdVideoBarClick() {
	        Debug.Log("fullScreenVideoAd bar click");
	    }
	
	    public void OnAdClose() {
	        Debug.Log("fullScreenVideoAd close");
	        //close window
			advertNew.instance.gameState("hide");
			
			//load again
			advertNew.instance.LoadFullScreenVideoAdV();
	    }

	    public void OnVideoComplete() {
	        Debug.Log("fullScreenVideoAd complete");
	    }
	
	    public void OnVideoError() {
	        Debug.Log("fullScreenVideoAd OnVideoError");
	    }

	    public void OnSkippedVideo() {
	        Debug.Log("fullScreenVideoAd OnSkippedVideo");
	    }
	}

	private class LGAppDownloadCallback : ILGAppDownloadCallback {
	    private advertNew advert;
	
	    public LGAppDownloadCallback(advertNew advert) {
	        this.advert = advert;
	    }
	
	    public void OnIdle() {
	        Debug.Log("OnIdle");
	    }
	
	    public void OnDownloadActive(long totalBytes, long currBytes, string fileName, string appName) {
	        Debug.Log("下载中，点击下载区域暂停");
	    }
	
	    public void OnDownloadPaused(long totalBytes, long currBytes, string fileName, string appName) {
	        Debug.Log("下载暂停，点击下载区域继续");
	    }
	
	    public void OnDownloadFailed(long totalBytes, long currBytes, string fileName, string appName) {
	        Debug.LogError("下载失败，点击下载区域重新下载");
	    }
	
	    public void OnDownloadFinished(long totalBytes, string fileName, string appName) {
	        Debug.Log("下载完成，点击下载区域重新下载");
	    }
	
	    public void OnInstalled(string fileName, string appName) {
	        Debug.Log("安装完成，点击下载区域打开");
	    }
	}

}
