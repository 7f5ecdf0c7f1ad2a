/*
 * Drives the out-of-lives panel from the shared DataPool, checked every frame. While lives are at
 * zero and max life is not owned, it either grants the automatic refill once the wait has passed,
 * or shows the ad button, countdown and first tip. Otherwise it shows the restart button, second
 * tip and life count. Awake groups the widgets into two lists, so each state is one show loop plus
 * one hide loop. The buttons hand the video, purchase and restart off to StartUp.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
public class GetBallUI : MonoBehaviour
{

    public List<GameObject> noLifeList = new List<GameObject>();
    public List<GameObject> hasLifeList = new List<GameObject>();
    public Text test;
    public Text TimeRemaining;
    public Button btn_ad;
    public Button btn_restart;
    public GameObject lifeNumber;
    public GameObject tiptxt1;
    public GameObject tiptxt2;
    public GameObject tipbg1;
    public GameObject tipbg2;
    private float interval = 1;
    private float lastUpdate;
    public void OnEnable()
    {

    }
    public void Awake()
    {
        // Entries are appended after any set in the Inspector. A duplicate is harmless because
        // Show/Hide act only on a change of state. Both lists must be filled here, before Update
        // or AddBall walks them.
        noLifeList.Add(btn_ad.gameObject);
        noLifeList.Add(TimeRemaining.gameObject);
        noLifeList.Add(tiptxt1);
        noLifeList.Add(tipbg1);

        hasLifeList.Add(btn_restart.gameObject);
        hasLifeList.Add(tiptxt2);
        hasLifeList.Add(tipbg2);
        hasLifeList.Add(lifeNumber);
    }
    void Start()
    {

    }

    /// <summary>
    /// Switches the panel to the "lives available" state; the extra hide of the ad button repeats
    /// what the noLifeList loop already does.
    /// </summary>
    public void AddBall() {
        for (int i = 0; i < hasLifeList.Count; i++)
        {
            ShowGameObject(hasLifeList[i]);
        }
        for (int i = 0; i < noLifeList.Count; i++)
        {
            HideGameObject(noLifeList[i]);
        }
        HideGameObject(btn_ad.gameObject);
    }

    void Update()
    {
        if (Singleton<DataPool>.me.LifeNumber <= 0 && !Singleton<DataPool>.me.IsMaxLife)
        {
            // The refill is due AutoLifeSecond seconds after LastClearBall. Once the clock passes
            // that point, lives reset to AutoLifeNumber and the method returns, so the next frame
            // takes the else branch.
            if (Singleton<DataPool>.me.LastClearBall.Add(new System.TimeSpan(0, 0, Singleton<DataPool>.me.AutoLifeSecond)) < System.DateTime.Now)
            {
                AddBall();
                Singleton<DataPool>.me.LifeNumber = Singleton<DataPool>.me.AutoLifeNumber;
                return;
            }

            for (int i = 0; i < noLifeList.Count; i++)
            {
                ShowGameObject(noLifeList[i]);
            }
            for (int i = 0; i < hasLifeList.Count; i++)
            {
                HideGameObject(hasLifeList[i]);
            }
            if (Time.realtimeSinceStartup >= lastUpdate + interval)
            {
                lastUpdate = Time.realtimeSinceStartup;
            }

            System.DateTime start = System.DateTime.Now;
            System.TimeSpan ts1 = new System.TimeSpan(start.Ticks);
            System.DateTime end = Singleton<DataPool>.me.LastClearBall.Add(new System.TimeSpan(0, 0, Singleton<DataPool>.me.AutoLifeSecond));
            System.TimeSpan ts2 = new System.TimeSpan(end.Ticks);
            // Duration makes the gap positive whichever time is later.
            System.TimeSpan ts = ts1.Subtract(ts2).Duration();

            {
                // Minutes get a leading zero and seconds are padded to two digits. For example,
                // 125 seconds gives "0" + "2", ":" and "05", shown as 02:05.
                TimeRemaining.text = "0" + ((int)ts.TotalSeconds / (60)).ToString()+":"+ ((int)ts.TotalSeconds % 60).ToString("00");
            }
        }
        else
        {
            for(int i=0;i<noLifeList.Count;i++)
            {
                HideGameObject(noLifeList[i]);
            }
            HideGameObject(btn_ad.gameObject);
            for(int i=0;i<hasLifeList.Count;i++)
            {
                ShowGameObject(hasLifeList[i]);
            }
        }
    }
    public void ShowGameObject(GameObject go)
    {
        // The test uses activeInHierarchy, so an object under an inactive parent gets
        // SetActive(true) on every call, and HideGameObject leaves that object's own flag as it
        // is.
        if (go != null && !go.activeInHierarchy)
        {
            go.SetActive(true);
        }
    }

    public void HideGameObject(GameObject go)
    {
        if (go != null && go.activeInHierarchy)
        {
            go.SetActive(false);
        }
    }

    public void VideoAd()
    {
        StartUp.Me.Get10Life();
    }
    /// <summary>
    /// Does nothing when offline; otherwise it shows the loading overlay and opens the store.
    /// </summary>
    public void BuyMaxBall() {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }
        StartUp.Me.OnPurchaseClicked();

    }
    public void Restart()
    {
        // The panel is hidden before StartUp restarts the game.
        StartUp.Me.UI_GetBall.SetActive(false);
        StartUp.Me.Restart();
    }
}
