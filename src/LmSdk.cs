/*
 * Draws a demo IMGUI menu that calls an Android plugin through the current Unity activity. One
 * button calls init and then inReady, another plays a video only when isCanPlay returns true, and
 * a third quits. mAndroidJavaObject stays null until Start fetches it.
 */
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;

public class LmSdk : MonoBehaviour
{
    private AndroidJavaClass mAndroidJavaClass;
    private AndroidJavaObject mAndroidJavaObject;

    public Text t;

    void OnGUI()
    {
        GUILayout.Label("Lm Unity3d Demo");
        if (GUILayout.Button("初始化", GUILayout.Height(100)))
        {
            string taginfo = "test";
            mAndroidJavaObject.Call("init");
            mAndroidJavaObject.Call("inReady", taginfo);
        }

        if (GUILayout.Button("激励视频", GUILayout.Height(100)))
        {
            if (mAndroidJavaObject.Call<bool>("isCanPlay"))
            {
                bool isPlayVoice = false;
                // Sound is off for this play, and the log line below runs whether or not a video
                // started.
                mAndroidJavaObject.Call("playStimulateVideo", isPlayVoice, "test");
            }
            Debug.Log("playStimulateVideo");

        }
        if (GUILayout.Button("退出应用", GUILayout.Height(100)))
        {
            Application.Quit();
        }
    }

    // Use this for initialization
    void Start()
    {
        // Renames this GameObject to the same string that is passed to inReady and
        // playStimulateVideo.
        name = "test";

        mAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        mAndroidJavaObject = mAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
    }


    void onPlayFinish()
    {
    }
    void onPlayFail()
    {
    }
    void onAdNoReady()
    {
    }
    void onVideoDetailClose()
    {


    }
    void onDownloadAction()
    {

    }
    void onAdReady()
    {
        // Plays the video immediately without checking isCanPlay.
        bool isPlayVoice = false;
        mAndroidJavaObject.Call("playStimulateVideo", isPlayVoice, "test");
    }


    // Update is called once per frame
    void Update()
    {

    }
}
