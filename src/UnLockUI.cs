/*
 * Unlock panel. It keeps the level select screen's IsEnter true while open, and its AdUnlock
 * button asks StartUp for a rewarded video.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnLockUI : MonoBehaviour
{
    public GameObject loaded;
    public GameObject unload;
    private float interval = 1;
    private float lastUpdate;
    void Start()
    {
    }
    public void OnEnable()
    {
        StartUp.Me.UI_SelectLevel.GetComponent<SelectLevelUI>().IsEnter = true;
    }
    void OnDisable()
    {
        // The flag is cleared 0.3 s after closing, so input in that window still cannot step or
        // enter.
        Invoke("ChangeEnterTag", 0.3f);
    }
    void ChangeEnterTag() {
        StartUp.Me.UI_SelectLevel.GetComponent<SelectLevelUI>().IsEnter = false;
    }
    void Update()
    {
        if (Time.realtimeSinceStartup >= lastUpdate + interval)
        {
            lastUpdate = Time.realtimeSinceStartup;
        }
    }
    public void Close()
    {
        StartUp.Me.UI_UnLock.SetActive(false);
    }
    public void AdUnlock()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }

        // The loading overlay goes up before the video request. The ad close and reward callbacks
        // hide it.
        StartUp.Me.UI_BuyLoading.SetActive(true);
        StartUp.Me.ShowVideoForDemoLevel();

     
    }
    public void AdUnlockCallBack() {
        // Closing first lets OnDisable schedule the flag reset before the game starts.
        Close();
        StartUp.Me.EnterGame();
    }
}
