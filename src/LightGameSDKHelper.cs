/*
 * Connects the game to Android-side analytics and to a rewarded-video ad SDK, and passes ad events
 * on to three public delegates. Static helpers call Java classes through AndroidJavaClass handles
 * that are created when first needed. One persistent MonoBehaviour singleton holds the ad that is
 * currently loaded. LoadRewardAd either waits for the SDK's configuration callback or calls
 * _loadRewardAd directly; the nested listener classes then store the loaded ad, mark it cached,
 * report status strings and clear it when it closes. ShowRewardAd plays an ad only once it is
 * stored, ready and cached, and hasRewadAd and GetRewadAd gate new requests on the stored ad
 * fields.
 */
using System;
using UnityEngine;

using ByteDance.Union;
using Callanor;
using Logger = Callanor.Logger;

public class LightGameSDKHelper : MonoBehaviour
{
    /// <summary>
    /// Awake sets this for the first component and OnApplicationQuit clears it; the Instance getter
    /// reads it and fills it when it is empty.
    /// </summary>
    public static LightGameSDKHelper instance;
    private static AndroidJavaClass _appLog = null;
    /// <summary>
    /// The Java proxy class is looked up on first use, and the handle is reused for every later
    /// analytics call.
    /// </summary>
    private static AndroidJavaClass appLog
    {
        get
        {
            if (_appLog == null)
                _appLog = new AndroidJavaClass("com.brivetix.utils.AppLogProxy");
            return _appLog;
        }
    } 
    private static AndroidJavaClass _adSdk = null;
    /// <summary>
    /// Static entry point of the ad SDK; only LoadRewardAd uses it, to check for and wait on the
    /// SDK's configuration.
    /// </summary>
    private static AndroidJavaClass TTAdsSdk
    {
        get
        {
            if (_adSdk == null)
                _adSdk = new AndroidJavaClass("com.bytedance.msdk.api.TTAdsSdk");
            return _adSdk;
        }
    }
    /// <summary>
    /// The using blocks release the UnityPlayer class and activity handles, but the returned
    /// context object is left to the caller.
    /// </summary>
    public static AndroidJavaObject getApplicationContext()
    {
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                return currentActivity.Call<AndroidJavaObject>("getApplicationContext");
            }
        }
    }


    /// <summary>
    /// code is 0 only when an ad has loaded, and message is then "success"; any other value is an
    /// SDK error code.
    /// </summary>
    public delegate void AdLoadStatus(int code,string message);
    public AdLoadStatus OnAdLoadStatus;
    /// <summary>
    /// Receives fixed event names such as "OnAdShow", "OnAdClose" or "OnRewardVideoCached" from the
    /// interaction, cache and download listeners.
    /// </summary>
    public delegate void AdVideoStatus(string status);
    public AdVideoStatus OnAdVideoStatus;
    /// <summary>
    /// Receives the SDK's reward-verification values unchanged, separately from the status strings.
    /// </summary>
    public delegate void AdVideoVerify(bool rewardVerify,int rewardAmount,string rewardName);
    public AdVideoVerify OnAdVideoVerify;

   

    
   
    /// <summary>
    /// Holds the ad from _loadRewardAd or from an express load's OnRewardVideoAdLoad; while it is
    /// set, both load methods return early, and it is the ad that ShowRewardAd plays.
    /// </summary>
    private RewardVideoAd RewardVideoAd;
    /// <summary>
    /// Only OnExpressRewardVideoAdLoad sets this and ReleaseRewadAd clears it; ShowExpressRewardAd
    /// prefers it over RewardVideoAd.
    /// </summary>
    private ExpressRewardVideoAd ExpressRewardAd;
    /// <summary>
    /// Stays false until the first _loadRewardAd, so the first LoadRewardAd always waits for the
    /// config callback, even when the SDK's configuration is already loaded.
    /// </summary>
    private bool _requestAd = false;

    private static AndroidJavaObject activity;

    /// <summary>
    /// The activity handle is fetched once and then cached for the rest of the process.
    /// </summary>
    internal static AndroidJavaObject GetActivity()    
    {
        if(activity == null)
            activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        return activity;
    }

    public static string GetIOSDeviceID()
    {
        return "";
    }

    public static bool GetIsIphone6s()
    {
        return false;
    }

    #region Android

    public static void Evaluate(string appID)
    {

    }

    public static void ExitApp()
    {
        Application.Quit();
    }

    public static void OpenURL(string urlAddress)
    {
        Application.OpenURL(urlAddress);
    }
    public static void StartWithAppID(string appKey,string appName, string channel)
    {
        
    }

    public static void StartTrackWithAppID(string appKey,string appName, string channel)
    {
        // Passes the application context rather than the activity, together with appKey and
        // channel; appName is not passed on.
        appLog.CallStatic("initAppLog", getApplicationContext(), appKey,channel);
    }

    /// <summary>
    /// Returns null for a null string, and also when the JSONObject constructor throws, for example
    /// on malformed JSON; the exception is logged first.
    /// </summary>
    static AndroidJavaObject String2JsonObj(string param)
    {
        AndroidJavaObject jsonObj = null;
        try
        {
            if(param != null)
            {
                jsonObj = new AndroidJavaObject("org.json.JSONObject",param);
            }
        }
        catch (Exception e)
        {
            Debug.Log (e.ToString());
        }
        return jsonObj;
    }   


    public static void TrackEventV3(string label,string paramJson)
    {
        // A using block skips Dispose on a null reference, so a null or unparsable paramJson still
        // sends the event, with a null parameter object.
        using (AndroidJavaObject jsonObj = String2JsonObj(paramJson))
        {
            appLog.CallStatic("onEventV3", label, jsonObj);
        }
    }
    
	public static void SetUserUniqueID(string userUniqueID)
    {
        appLog.CallStatic("setUserUniqueID", userUniqueID);
    }

    

    public static void SetAppID(string appID,string appName,int logLevel)
    {
    }

    public static void InitTrackIO(string appKey,string channel)
    {
        Tracking.Instance.init(appKey,channel);
    }

    public static void TrackIOLogin(string accountID)
    {
        Tracking.Instance.login(accountID);
    }

    public static void TrackIOEvent(string eventName)
    {
        Tracking.Instance.setEvent(eventName);
    }

   

    /// <summary>
    /// Created by SDK.CreateAdNative on first access and reused after that; only
    /// LoadExpressRewardAd loads ads through it.
    /// </summary>
    public AdNative AdNative
    {
        get
        {
            if (adNative == null)
            {
                adNative = SDK.CreateAdNative();
            }
            return adNative;
        }
    }
    /// <summary>
    /// The first helper becomes the singleton; a later copy destroys its own GameObject and returns
    /// before DontDestroyOnLoad, so only one helper survives.
    /// </summary>
    private void Awake()
    {
        Logger.Info("LightGame SDK helper loaded");
        
        if (instance == null)
            instance = this;
        else if (instance != this)
        {
            Destroy(gameObject);
            return;
        }
        // The helper survives scene changes, so the loaded ad and the delegate subscriptions are
        // kept.
        DontDestroyOnLoad(gameObject);
    }
    void OnApplicationExit()
    {
        alive = false;
    }
    
    /// <summary>
    /// With instance cleared and alive set to false, Instance returns null during shutdown instead
    /// of building a new GameObject.
    /// </summary>
    void OnApplicationQuit()
    {
        instance = null;
        OnApplicationExit();
    }
    static object key = new object();
    /// <summary>
    /// This flag is never set back to true, so after OnApplicationQuit the Instance getter returns
    /// null for the rest of the process.
    /// </summary>
    static bool alive = true;
    public static LightGameSDKHelper Instance
    {
        get
        {
            if (!alive)
            {
                Logger.Warning(typeof(LightGameSDKHelper) + "' is already destroyed on application quit.");
                return null;
            }
            
            // Falls back first to any helper already in the scene, then to a new GameObject;
            // AddComponent runs Awake, which registers the new component before the assignment
            // stores it again.
            if (instance == null)
            {
                Logger.Warning(typeof(LightGameSDKHelper) + "' bbbbb.");
                instance = FindObjectOfType<LightGameSDKHelper>();
                if (instance == null)
                {
                    lock (key)
                    {
                        instance = new GameObject().AddComponent<LightGameSDKHelper>();
                    }
                }
            }
            return instance;
        }
    }
    #endregion Android
    #region 媒体
    private AdNative adNative;
    public bool hasRewadAd()
    {
        // True while either ad field holds an ad, which is the same condition under which
        // GetRewadAd refuses a new slot.
        return RewardVideoAd != null || ExpressRewardAd != null;
    }
    public void ReleaseRewadAd()
    {
        // Dropping both references lets either load method request a new ad; nothing is disposed
        // here.
        if(RewardVideoAd != null)
            RewardVideoAd = null;
        if(ExpressRewardAd != null)
            ExpressRewardAd = null;
    }
    /// <summary>
    /// Returns null while an ad is held, so a caller gets a new slot builder only when a new load
    /// is allowed.
    /// </summary>
    public AdSlot.Builder GetRewadAd()
    {
        if (hasRewadAd())
            return null;
        else
            return new AdSlot.Builder();
    }
    

    
    #region Javascript调用方法
    /// <summary>
    /// 发送奖励视频的广告请求 - 原生模板
    /// </summary>
    /// <param name="adSlot"></param>
    public void LoadRewardAd(AdSlot adSlot)
    {
        // Returns without notifying any delegate while an ad is held, including while a standard
        // load is still running.
        if (RewardVideoAd != null)
        {
            Logger.Info("广告已经加载");
            return;
        }
        Logger.Info(string.Format("xxxx LoadRewardAd:{0} 11111", adSlot.CodeId));
        // Loads at once only after an earlier load has run and the SDK reports its configuration
        // as loaded; otherwise the request waits for the config callback.
        if (_requestAd && TTAdsSdk.CallStatic<bool>("configLoadSuccess"))
        {
            Logger.Info("xxxx LoadRewardAd 4444");
            _loadRewardAd(adSlot);
            return;
        }

        // The proxy keeps this helper and the slot, and calls _loadRewardAd when the Java side
        // invokes configLoad.
        TTAdsSdk.CallStatic("registerConfigCallback", new TTSettingConfigCallback(this,adSlot));
        
    }

    /// <summary>
    /// AndroidJavaProxy matches Java calls by method name, so configLoad must keep the name used by
    /// the Java callback interface.
    /// </summary>
    private sealed class TTSettingConfigCallback : AndroidJavaProxy
    {
        private readonly AdSlot adSlot;
        LightGameSDKHelper sdkHelper;
        public TTSettingConfigCallback(LightGameSDKHelper sdkHelper,AdSlot adSlot) : base("com.bytedance.msdk.api.TTSettingConfigCallback")
        {
            this.sdkHelper = sdkHelper;
            this.adSlot = adSlot;
        }
        public void configLoad()
        {
            Logger.Info("xxxx LoadRewardAd 333");
            sdkHelper._loadRewardAd(adSlot);
        }
    }

    /// <summary>
    /// The ad is stored before its load finishes, so LoadRewardAd refuses another request until the
    /// load fails or the ad is closed.
    /// </summary>
    private void _loadRewardAd(AdSlot adSlot)
    {
        _requestAd = true;
        RewardVideoAd = new RewardVideoAd(adSlot.CodeId);
        RewardVideoAd.LoadRewardVideoAd(adSlot, new RewardVideoAdCallback(this));
        Logger.Info("xxxx LoadRewardAd 2222");
    }

    /// <summary>
    /// 渲染并显示激励视频广告
    /// </summary>
    public bool ShowRewardAd()
    {      
        Logger.Info("xx begin call ShowRewardAd");
        // Three checks in a row: the ad is stored, the SDK reports it ready, and
        // OnRewardVideoCached has marked it cached; the method returns false at the first check
        // that fails, so the caller can try again later.
        if (RewardVideoAd==null)
        {
            Logger.Info("xx ShowRewardAd 请先加载广告");
            return false;
        }
       
        if (!RewardVideoAd.isReady())
        {
            Logger.Info("xx ShowRewardAd not ready");
            return false;
        }
        // Only OnRewardVideoCached sets IsDownloaded, so a ready ad whose video is still
        // downloading is not shown.
        if (RewardVideoAd.IsDownloaded)
        {
            Logger.Info("xx ShowRewardAd begin to call show ShowRewardVideoAd");
            RewardVideoAd.ShowRewardVideoAd();
            return true;
        }
        Logger.Info("xx ShowRewardAd 已经加载成功，需要等待下载结束");
        return false;
    }

    /// <summary>
    /// The null checks let the listeners report events even when no one has subscribed.
    /// </summary>
    private void OnRewardLoad(int code, string message)
    {
        if (OnAdLoadStatus != null)
            OnAdLoadStatus(code, message);
    }

    private void OnRewardStatus(string status)
    {
        if (OnAdVideoStatus != null)
            OnAdVideoStatus(status);
    }

    private void OnRewardVerify(bool rewardVerify, int rewardAmount, string rewardName)
    {
        if (OnAdVideoVerify != null)
            OnAdVideoVerify(rewardVerify, rewardAmount, rewardName);
    }
    #endregion

    #region 激励视频回调定义 - 对应的是上层 Callback

    /// <summary>
    /// IRewardVideoAdCallback "com.bytedance.msdk.adapter.union_sdk.UnionRewardVideoAdapter$UnionRewardVideoListener"
    /// </summary>
    private sealed class RewardVideoAdCallback : IRewardVideoAdListener
    {
        LightGameSDKHelper sdkHelper;
        public RewardVideoAdCallback(LightGameSDKHelper sdkHelper)
        {
            this.sdkHelper = sdkHelper;
        }
        // com.bytedance.msdk.api.error.AdError
        /// Java 层抛出的错误
        public void OnError(int code, string message)
        {
            Logger.Warning (string.Format ("OnRewardError code:{0} errmsg:{1}", code, message));
            // OnAdLoadStatus uses 0 for success, so an error reported with code 0 is passed on as
            // -1.
            if(code == 0)
            {
                code = -1;
            }
            // Clearing the stored ad lets the next LoadRewardAd start a fresh request.
            sdkHelper.RewardVideoAd = null;
            sdkHelper.OnRewardLoad(code,message);
        }
        /// Android广告加载回调接口之一,广告物料加载完成时触发,该接口代表广告可以开始播放。
        // com.bytedance.msdk.api.reward.RewardVideoAd
        public void OnRewardVideoAdLoad(RewardVideoAd ad)
        {
            Logger.Info("xx OnRewardVideoAdLoad");
            // The listeners are attached to the stored RewardVideoAd rather than to the ad
            // argument, because that stored object is what ShowRewardAd plays.
            sdkHelper.RewardVideoAd.SetRewardAdInteractionListener(new RewardVideoAdListener(sdkHelper));
            sdkHelper.RewardVideoAd.SetDownloadListener(new AppDownloadCallback(sdkHelper));
            sdkHelper.OnRewardLoad(0, "success");
        }
        /// Android广告加载回调接口之二,广告视频加载完成时触发,该接口不代表广告物料已经加载完成,仅表示广告的视频部分已经加载完成,此回调常用于激励视频广告。
        //  com.bytedance.msdk.api.reward.ExpressRewardAd
        public void OnExpressRewardVideoAdLoad(ExpressRewardVideoAd ad)
        {
            Logger.Info("xx OnExpressRewardVideoAdLoad...");
        }
        /// 广告视频数据下载完成的回调，表明此时再调用广告展示就会直接播放视频，不需要网络加载
        public void OnRewardVideoCached()
        {
            sdkHelper.OnRewardStatus("OnRewardVideoCached");
            // The null check covers a cache event that arrives after OnError or OnAdClose has
            // already cleared the ad.
            if(sdkHelper.RewardVideoAd!=null)
                sdkHelper.RewardVideoAd.IsDownloaded = true;
        }
        
    }
    /// <summary>
    /// "com.bytedance.msdk.api.reward.RewardAdInteractionListener"
    /// </summary>
    private sealed class RewardVideoAdListener : IRewardAdInteractionListener
    {
        /// 当广告渲染成功时，即SDK内部完成了广告视图的创建和布局(广告的宽高确定了，广告能正常展示出来)时，回调该方法
        LightGameSDKHelper sdkHelper;
        public RewardVideoAdListener(LightGameSDKHelper sdkHelper)
        {
            this.sdkHelper = sdkHelper;
        }
        /// 广告渲染成功
        public void OnViewRenderSucc()
        {
            Logger.Info("xx rewardVideoAd OnViewRenderSucc");
            sdkHelper.OnRewardStatus("ViewRenderSucc");
        }
        /// 广告渲染失败
        public void OnViewRenderFail(int code,string message)
        {
            Logger.Info("xx rewardVideoAd OnViewRenderFail");
            Logger.Warning(string.Format("xxx OnViewRenderFail code:{0} errmsg:{1}", code, message));
            sdkHelper.OnRewardStatus("ViewRenderFail");
        }
        /// 广告显示时，如果发现广告中途已经有相关验证则会回调这个方法，比如视频播放过程中退出广告
        public void OnRewardVerifyFail()
        {
            
            Logger.Info("xx rewardVideoAd OnRewardVerifyFail");
            sdkHelper.OnRewardStatus("RewardVerifyFail");
        }
        /// 当广告展示到用户面前时触发该回调
        public void OnAdShow()
        {
            Logger.Info("xx rewardVideoAd show");
            sdkHelper.OnRewardStatus("OnAdShow");
        }
        /// 当广告的 卡片/查看详情/直接下载/呼起微信小程序 类型的区域被点击时调用
        public void OnAdVideoBarClick()
        {
            Logger.Info("xx rewardVideoAd bar click");
            sdkHelper.OnRewardStatus("OnAdVideoBarClick");
        }
		/// 当广告点击区域打开的浮层关闭时(用户关闭了打开的landing page页面，或者开屏跳转的app)调用
        /// 如果广告加载不出来，这里的回调会在广告布局结束之后立马回调，可以用于进入显示主页面
        public void OnAdClose()
        {
            Logger.Info("xx rewardVideoAd close");
            // Only RewardVideoAd is cleared here, while the express listener clears both fields
            // through ReleaseRewadAd.
            sdkHelper.RewardVideoAd = null;
            sdkHelper.OnRewardStatus("OnAdClose");
        }
        /// 视频播放完成回调
        public void OnVideoComplete()
        {
            Logger.Info("xx rewardVideoAd complete");
            sdkHelper.OnRewardStatus("OnVideoComplete");
        }
        /// 视频播放失败回调
        public void OnVideoError()
        {
            Logger.Info("xx rewardVideoAd error");
            sdkHelper.OnRewardStatus("OnVideoError");
        }
        /// 视频播放结束后，该回调指明了是否对用户授予奖励, SDK会执行达励服务端验证(需要准备好验证链接),授权需要获得唯一的id或dici_id与对应的msdk广告位uniqueId(其实是广告位id的md5)
        public void OnRewardVerify(bool rewardVerify, int rewardAmount, string rewardName)
        {
            Logger.Info("verify:" + rewardVerify + " amount:" + rewardAmount + " name:" + rewardName);
            // The reward result goes only to OnAdVideoVerify, not to the status delegate.
            sdkHelper.OnRewardVerify(rewardVerify,rewardAmount,rewardName);
        }
        /// 视频跳过回调
        public void OnSkippedVideo()
        {
            sdkHelper.OnRewardStatus("OnSkippedVideo");
        }
    }
	/// <summary>
    /// 下载。当通过SDk的方式启动广告的下载任务就会建立下载的链接，下载相关的回调将走这里
    /// "com.bytedance.msdk.api.AppDownloadListener"
    /// </summary>
    private sealed class AppDownloadCallback : IAppDownloadListener
    {
        LightGameSDKHelper sdkHelper;
        public AppDownloadCallback(LightGameSDKHelper sdkHelper)
        {
            this.sdkHelper = sdkHelper;
        }
        /// 空闲或者状态
        public void OnIdle()
        {
            Logger.Info("xx OnIdle");
            sdkHelper.OnRewardStatus("OnIdle");
        }

        /// 连接开始/下载失败重试回调
        public void OnDownloadActive(long totalBytes, long currBytes, string fileName, string appName)
        {
            // Download progress is only logged and is not passed on to OnAdVideoStatus.
            Logger.Info("xx 下载中，点击下载区域暂停");
        }

        /// app下载停止
        public void OnDownloadPaused(long totalBytes, long currBytes, string fileName, string appName)
        {
            Logger.Info("xx 下载暂停，点击下载区域继续");
            sdkHelper.OnRewardStatus("OnDownloadPaused");
        }

        /// 失败
        public void OnDownloadFailed(long totalBytes, long currBytes, string fileName, string appName)
        {
            Logger.Info("xx 下载失败，点击下载区域重新下载");
            sdkHelper.OnRewardStatus("OnDownloadFailed");
        }


        /// 下载成功的回调
        public void OnDownloadFinished(long totalBytes, string fileName, string appName)
        {
            Logger.Info("xx 下载完成，点击下载区域重新下载");
            sdkHelper.OnRewardStatus("OnDownloadFinished");
        }


        /// 包开始/安装完成的回调
        public void OnInstalled(string fileName, string appName)
        {
            Logger.Info("xx 安装完成，点击下载区域打开");
            sdkHelper.OnRewardStatus("OnInstalled");
        }
    }
    #endregion 激励视频回调定义
    #endregion 媒体
    #region 激励视频
    public void LoadExpressRewardAd(AdSlot adSlot)
    {
        
        if (RewardVideoAd!=null)
        {
            Logger.Info("xx 广告已经加载");
            return;
        }
        // Loads through AdNative with the express callback, which may report either a
        // RewardVideoAd or an ExpressRewardVideoAd and stores whichever one arrives.
        AdNative.LoadRewardVideoAd(adSlot, new ExpressRewardAdCallback(this));

    }
    /// <summary>
    /// Plays the ad kept in ExpressRewardAd when one is held, else the ad that OnRewardVideoAdLoad
    /// stored in RewardVideoAd.
    /// </summary>
    public bool ShowExpressRewardAd()
    {
        if (ExpressRewardAd != null)
        {
            ExpressRewardAd.ShowRewardVideoAd();
            return true;
        }
        // With no express ad held, this needs the same stored, ready and cached checks as the
        // standard path.
        return ShowRewardAd();
    }
    #region Javascript调用方法
    

    #endregion Javascript调用方法
    #region 激励视频回调定义 - 对应的是上层 Callback
    /// <summary>
    /// IRewardVideoAdCallback "com.bytedance.msdk.adapter.union_sdk.UnionRewardVideoAdapter$UnionRewardVideoListener"
    /// </summary>
    private sealed class ExpressRewardAdCallback : IRewardVideoAdListener
    {
        LightGameSDKHelper sdkHelper;
        public ExpressRewardAdCallback(LightGameSDKHelper sdkHelper)
        {
            this.sdkHelper = sdkHelper;
        }
        // com.bytedance.msdk.api.error.AdError
        /// Java 层抛出的错误
        public void OnError(int code, string message)
        {
            // Nothing is stored before an express load starts, so there is no field to clear here;
            // code 0 is still changed to -1.
            Logger.Warning("xx OnRewardError code:" + code + " errmsg:" + message);
            if(code == 0){
                code = -1;
            }
            sdkHelper.OnRewardLoad(code, message);
        }
        /// Android广告加载回调接口之一,广告物料加载完成时触发,该接口代表广告可以开始播放。
        // com.bytedance.msdk.api.reward.RewardVideoAd
        public void OnRewardVideoAdLoad(RewardVideoAd ad)
        {
            Logger.Info("xx ExpressRewardAdCallback OnRewardVideoAdLoad");
            ad.SetRewardAdInteractionListener(new ExpressRewardVideoAdListener(sdkHelper));
            ad.SetDownloadListener(new AppDownloadCallback(sdkHelper));
            // The ad argument itself is stored, so ShowExpressRewardAd reaches it through
            // ShowRewardAd and its ready and cached checks.
            sdkHelper.RewardVideoAd = ad;
            sdkHelper.OnRewardLoad(0,"success");
       }
        /// Android广告加载回调接口之二,广告视频加载完成时触发,该接口不代表广告物料已经加载完成,仅表示广告的视频部分已经加载完成,此回调常用于激励视频广告。
        //  com.bytedance.msdk.api.reward.ExpressRewardAd
        public void OnExpressRewardVideoAdLoad(ExpressRewardVideoAd ad)
        {
            Logger.Info("xx ExpressRewardAdCallback OnExpressRewardVideoAdLoad");
            Logger.Info("xx OnExpressRewardAdLoad");
            ad.SetRewardAdInteractionListener(new ExpressRewardVideoAdListener(sdkHelper));
            ad.SetDownloadListener(new AppDownloadCallback(sdkHelper));
            // ShowExpressRewardAd plays this field directly, without the ready and cached checks.
            sdkHelper.ExpressRewardAd = ad;
            sdkHelper.OnRewardLoad(0,"success");
        }
        /// 广告视频数据下载完成的回调，表明此时再调用广告展示就会直接播放视频，不需要网络加载
        public void OnRewardVideoCached()
        {
            sdkHelper.OnRewardStatus("OnRewardVideoCached");
            // The cache event does not say which kind of ad loaded, so both fields are marked when
            // they are set.
            if(sdkHelper.RewardVideoAd!=null)
                sdkHelper.RewardVideoAd.IsDownloaded = true;
            if(sdkHelper.ExpressRewardAd!=null)
                sdkHelper.ExpressRewardAd.IsDownloaded = true;
        }
        
    }
    /// <summary>
    /// "com.bytedance.msdk.api.reward.RewardAdInteractionListener"
    /// </summary>
    private sealed class ExpressRewardVideoAdListener : IRewardAdInteractionListener
    {
        /// 当广告渲染成功时，即SDK内部完成了广告视图的创建和布局(广告的宽高确定了，广告能正常展示出来)时，回调该方法
        LightGameSDKHelper sdkHelper;
        public ExpressRewardVideoAdListener(LightGameSDKHelper sdkHelper)
        {
            this.sdkHelper = sdkHelper;
        }
        /// 广告渲染成功
        public void OnViewRenderSucc()
        {
            Logger.Info("xx expressrewardVideoAd OnViewRenderSucc");
            sdkHelper.OnRewardStatus("ViewRenderSucc");
        }
        /// 广告渲染失败
        public void OnViewRenderFail(int code,string message)
        {
            Logger.Warning(string.Format("xxx OnViewRenderFail code:{0} errmsg:{1}", code, message));
            Logger.Info("xx expressrewardVideoAd OnViewRenderFail");
            sdkHelper.OnRewardStatus("ViewRenderFail");
        }
        /// 广告显示时，如果发现广告中途已经有相关验证则会回调这个方法，比如视频播放过程中退出广告
        public void OnRewardVerifyFail()
        {
            sdkHelper.OnRewardStatus("RewardVerifyFail");
        }
        /// 当广告展示到用户面前时触发该回调
        public void OnAdShow()
        {
            Logger.Info("xx expressrewardVideoAd show");
            sdkHelper.OnRewardStatus("OnAdShow");
        }
        /// 当广告的 卡片/查看详情/直接下载/呼起微信小程序 类型的区域被点击时调用
        public void OnAdVideoBarClick()
        {
            Logger.Info("xx expressrewardVideoAd bar click");
            sdkHelper.OnRewardStatus("OnAdVideoBarClick");
        }
		/// 当广告点击区域打开的浮层关闭时(用户关闭了打开的landing page页面，或者开屏跳转的app)调用
        /// 如果广告加载不出来，这里的回调会在广告布局结束之后立马回调，可以用于进入显示主页面
        public void OnAdClose()
        {
            Logger.Info("xx expressrewardVideoAd close");
            // Clears both fields so that either load method may run again.
            sdkHelper.ReleaseRewadAd();
            sdkHelper.OnRewardStatus("OnAdClose");
        }
        /// 视频播放完成回调
        public void OnVideoComplete()
        {
            Logger.Info("xx expressrewardVideoAd complete");
            sdkHelper.OnRewardStatus("OnVideoComplete");
        }
        /// 视频播放失败回调
        public void OnVideoError()
        {
            Logger.Info("xx expressrewardVideoAd error");
            sdkHelper.OnRewardStatus("OnVideoError");
        }
        /// 视频播放结束后，该回调指明了是否对用户授予奖励, SDK会执行达励服务端验证(需要准备好验证链接),授权需要获得唯一的id或dici_id与对应的msdk广告位uniqueId(其实是广告位id的md5)
        public void OnRewardVerify(bool rewardVerify, int rewardAmount, string rewardName)
        {
            Logger.Info("verify:" + rewardVerify + " amount:" + rewardAmount + " name:" + rewardName);
            sdkHelper.OnRewardVerify(rewardVerify,rewardAmount,rewardName);
        }
        /// 视频跳过回调
        public void OnSkippedVideo()
        {
            sdkHelper.OnRewardStatus("OnSkippedVideo");
        }
    }
    #endregion 激励视频回调定义
    #endregion 奖励视频
    
}
