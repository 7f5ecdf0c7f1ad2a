/*
 * Schedules callbacks to run after a delay, checked once per frame. Add turns the delay into an
 * absolute Time.time deadline stored in a Timer, reusing the first finished Timer in the list
 * before appending a new one. Update fires every unfinished timer whose deadline has passed,
 * marking it done first; fired timers stay in the list for reuse.
 */
using System.Collections.Generic;
using UnityEngine;

public delegate void TimerCallBack(object obj);

//计时器
public class Timer
{

    public object value;//传送的数据
    public float time;//到期时间，时间到了调用回调方法
    public TimerCallBack callback;//这次调用的方法
    public bool IsDone;//这次计时是否完成了
    public Timer(TimerCallBack callback, object value, float time)
    {
        this.time = time;
        this.value = value;
        this.callback = callback;
    }

}
public class TimerManager : MonoBehaviour
{
    private static TimerManager me;
    public static TimerManager Me
    {
        get
        {
            if (me == null)
            {
                GameObject obj = new GameObject("TimerManager");
                me = obj.AddComponent<TimerManager>();
            }
            return me;
        }
    }
    List<Timer> timerList = new List<Timer>();
    void Awake()
    {
        me = this;
    }

    /// <summary>
    /// 向计时器中添加一个方法 callback为回调方法 time为这个回调方法调用的时间
    /// </summary>
    public void Add(TimerCallBack callback, object value, float time)
    {
        // A finished slot is overwritten field by field and reused instead of allocating a new
        // Timer.
        if (timerList.Count > 0) 
        {
            for (int i = 0; i < timerList.Count; i++)
            {
                if (timerList[i].IsDone)
                {
                    timerList[i].IsDone = false;
                    timerList[i].time = time + Time.time;
                    timerList[i].value = value;
                    timerList[i].callback = callback;
                    return;
                }
            }
        }
        
        // The deadline is absolute: Add(cb, v, 3) at Time.time 2 fires on the first frame where
        // Time.time reaches 5.
        timerList.Add(new Timer(callback, value, time + Time.time));
    }

    void Update()
    {

        for (int i = 0; i < timerList.Count; i++)
        {//计时器循环判定写在update中
            if (Time.time >= timerList[i].time && timerList[i].callback != null && !timerList[i].IsDone)
            {//判定这个计时器内 Timer time属性达到计时器内的time时 调用回调方法
                // IsDone is set before the callback, so a callback that calls Add can reuse this
                // very slot.
                timerList[i].IsDone = true;
                timerList[i].callback(timerList[i].value);
            }

        }

    }


}
