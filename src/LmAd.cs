/*
 * Drives an Android ad service through calls on the current Unity activity. Start renames this
 * object to the same string it passes with each Java call. The on methods are handlers that
 * nothing in C# calls. The two Play methods set adtype, which onVideoDetailClose reads to decide
 * the reward.
 */
using UnityEngine;
using PelbeNia;

public class LmAd : MonoBehaviour {
    public static LmAd me;
    AndroidJavaClass mAndroidJavaClass;
    AndroidJavaObject mAndroidJavaObject;
    public E_AdType adtype;

    private void Awake()
    {
        me = this;
    }

    void Start ()
    {
        this.name = "lmad";
        mAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        mAndroidJavaObject = mAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        // Calls run in order: init, then register the name, then enable debug mode. Every other
        // method here uses mAndroidJavaObject, so none can run before Start.
        mAndroidJavaObject.Call("init");
        mAndroidJavaObject.Call("inReady", new object[] { "lmad" });
        mAndroidJavaObject.Call("setDebugModel", new object[] { true });
    }

    void onAdReady()
    {
        bool topShow = false;
        // Plays a rewarded video without touching adtype, so any reward follows whatever the last
        // Play call set.
        mAndroidJavaObject.Call("playStimulateVideo", new object[] { topShow, "lmad" });
    }

    public bool IsCanPlayAd()
    {        
        return mAndroidJavaObject.Call<bool>("isCanPlay");
    }

    /// <summary>
    /// 播放激励视频
    /// </summary>
    public void PlayStimulateVideo(E_AdType type)
    {
        adtype = type;
        bool topShow = false;
        mAndroidJavaObject.Call("playStimulateVideo", new object[] { topShow, "lmad" });
    }
    /// <summary>
    /// 播放插屏视频
    /// </summary>
    public void PlayInterstitialVideo()
    {
        bool topShow = false;
        mAndroidJavaObject.Call("playInterstitialVideo", new object[] { topShow, "lmad" });
        // adtype is set to normal after the call, so closing an interstitial grants nothing.
        adtype = E_AdType.normal;
    }
    //播放完成
    void onPlayFinish()
    {
        
    }
    //播放失败
    void onPlayFail()
    {
        
    }
    void onAdNoReady()
    {

    }

    //视频播放详情点击关闭后
    void onVideoDetailClose()
    {
        switch(adtype)
        {
            case E_AdType.life:
                // Goes through DataPool's LifeNumber setter, so 3 lives become 13, with no upper
                // cap there.
                DataPool.me.LifeNumber +=10;
                break;
            case E_AdType.normal:
                break;
            case E_AdType.freeplay:           
                StartUp.Me.UI_UnLock.SetActive(false);
                StartUp.Me.EnterGame();
                
                break;
        }
        
    }

    void onDownloadAction()
    {
    }
}
