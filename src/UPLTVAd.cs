using UnityEngine;
using Polymer;
public class UPLTVAd : MonoBehaviour
{

    public static UPLTVAd ins;
    void Awake( )
    {
        ins = this;
    }
    // Use this for initialization
    void Start()
    {
  
            InitAd();
  
    }
    public void InitAd()
    {
        UPSDK.UPRewardDidOpenCallback = actionForSdkRewardDidOpen;
        UPSDK.UPRewardDidCloseCallback = actionForSdkRewardDidClose;
        UPSDK.UPRewardDidGivenCallback = actionForSdkRewardDidGiven;
#if !UNITY_EDITOR && UNITY_IOS
        //进入游戏初始化ad
        PolyBaseApi.initPolyAdSDK(0);
#endif
    }

    //广告打开时的回调
    void actionForSdkRewardDidOpen(string placeId, string msg)
    {
        // placeID:展示激励广告打开时返回的广告位展示类型
        // msg: 广告的透传信息返回
        Singleton<DataPool>.me.Volume = 0;
    }

    //广告关闭时的回调
    void actionForSdkRewardDidClose(string placeId, string msg)
    {
        // placeID:展示激励广告关闭时的广告位展示类型
        // msg: 广告的透传信息返回
        Singleton<DataPool>.me.Volume = 1;
        StartUp.Me.UI_BuyLoading.SetActive(false);

    }

    //广告激励时的回调
    void actionForSdkRewardDidGiven(string placeId, string msg)
    {

        // placeID:展示激励广告结束时的广告位展示类型
        // msg: 广告的透传信息返回
        // The unlock panel asked for a free play; otherwise the video was for lives.
        if (StartUp.Me.UI_UnLock.activeInHierarchy)
        {
            StartUp.Me.CallBack_EnterLevelAd();
        }
        else
        {
            StartUp.Me.CallBack_GetBallAd();
        }
        StartUp.Me.UI_BuyLoading.SetActive(false);

    }
    public bool IsIntersitialAdReady()
    {
#if UNITY_IOS
        return PolyBaseApi.isInterstitialReady("insertad");
#else
        return false;

#endif
    }
    public void showIntersitialAd()
    {
#if UNITY_IOS
        PolyBaseApi.showIntersitialAd("insertad");
#endif
    }

    public bool IsVideoReady()
    {
#if UNITY_IOS
        return PolyBaseApi.isRewardReady();
#else
        return false;
#endif
    }
    public void ShowVideo()
    {
#if UNITY_IOS
        PolyBaseApi.showRewardAd("videoad");
#endif
    }

    public void ShowBanner() {
        com.adjust.sdk.Adjust.trackEvent(new com.adjust.sdk.AdjustEvent("YOUR_ADJUST_EVENT_TOKEN"));
#if UNITY_IOS
        PolyBaseApi.showBannerAdAtBottom("Bannerad");
#endif
         


    }
    public void HideBanner() {
#if UNITY_IOS
        PolyBaseApi.hideBannerAdAtBottom();
#endif
    }
}
