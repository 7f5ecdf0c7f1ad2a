using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Replaces the "{getlifetime}" token with the seconds left until lives refill.
/// </summary>
public class LifeTimeText : MonoBehaviour {
    private Text txt;
    string authored;
    string tempstr;
    System.TimeSpan ts1;
    System.TimeSpan ts2;
    System.TimeSpan ts;
    void Awake () {
        txt = this.GetComponent<Text>();
        authored = txt.text;
    }
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        System.DateTime start = System.DateTime.Now;
        ts1 = new System.TimeSpan(start.Ticks);
        System.DateTime end = Singleton<DataPool>.me.LastClearBall.Add(new System.TimeSpan(0, 0, Singleton<DataPool>.me.AutoLifeSecond));
        ts2 = new System.TimeSpan(end.Ticks);
        ts = ts1.Subtract(ts2).Duration();

        // Filled from the authored text every frame, so the seconds keep counting.
        tempstr = authored.Replace("{getlifetime}", ts.TotalSeconds.ToString());
        if (tempstr != txt.text)
        {
            txt.text = tempstr;
        }
    }
}
