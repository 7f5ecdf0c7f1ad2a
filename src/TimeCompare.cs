/*
 * Fetches a time page, reads a ten-digit seconds value after the first '=', and uses it to expire
 * a time-limited IsMaxLife. DoSaveTime stores that time as LastSavedTime and adds day to
 * BuyMaxNum. Both paths then call Compare, which clears IsMaxLife and the saved data once more
 * than BuyMaxNum whole days separate the stored and server times.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class TimeCompare : MonoBehaviour {
	
	public static TimeCompare me;
	public string url = "https://www.hko.gov.hk/cgi-bin/gts/time5a.pr?a=";
	private int RangNum;



	void Awake () {
		me = this;
	}

	void Start () {
		
	}

	public void CheckTimeUpdateData () {
		RangNum = UnityEngine.Random.Range (1, 999);
		url = url + RangNum;
		StartCoroutine (GetTime ());
	}

	public void DoSaveTime(int day) {
		RangNum = UnityEngine.Random.Range (1, 999);
		url = url + RangNum;
		StartCoroutine (GetSaveTime (day));
	}

	IEnumerator GetTime()
	{
		WWW www = new WWW (url);
		yield return www;
		if (www.isDone && string.IsNullOrEmpty (www.error)) {
			SpliitString (www);
		}
	}

	IEnumerator GetSaveTime(int day)
	{
		WWW www = new WWW (url);
		yield return www;
		if (www.isDone && string.IsNullOrEmpty (www.error)) {
			SaveTime (www, day);
		}
	}
		
	/// <summary>
	/// 储存时间
	/// </summary>
	public void SaveTime(WWW www, int day)
	{
		//截取时间
		string time;
		if (!TryReadTimeStamp (www.text, out time)) {
			return;
		}
		//转换时间
		long SaveNumTime = long.Parse(time + "0000000");

		//保存时间
		Singleton<DataPool>.me.LastSavedTime = SaveNumTime;
		Singleton<DataPool>.me.BuyMaxNum +=day;
		//判断
		Compare (time);
		Pref3.Flush();
	}

	/// <summary>
	/// 截取时间
	/// </summary>
	public void SpliitString(WWW www)
	{
		//截取时间
		string time;
		if (!TryReadTimeStamp (www.text, out time)) {
			return;
		}
		//转换时间
		Compare(time);
	}

	private static bool TryReadTimeStamp(string text, out string time)
	{
		time = null;
		if (string.IsNullOrEmpty (text)) {
			return false;
		}
		string[] parts = text.Split (new char[]{'='});
		// At least ten characters must follow the first '=', and only those ten are kept, so
		// "x=1500000000123" yields "1500000000"; TryParse then rejects non-digits.
		if (parts.Length < 2 || parts[1].Length < 10) {
			return false;
		}
		string value = parts[1].Substring (0, 10);
		long parsed;
		if (!long.TryParse (value + "0000000", out parsed)) {
			return false;
		}
		time = value;
		return true;
	}

	public void Compare(string timeStamp)
	{
		//将服务器的时间转换成DateTime类型
		long TimeToNum;
		if (!long.TryParse (timeStamp + "0000000", out TimeToNum)) {
			return;
		}
		DateTime dateTimeServer = Analysis(TimeToNum);

		//本地记下时间不为空
		if(Singleton<DataPool>.me.LastSavedTime != 0)
		{
			//将记录时间转换成DATETIME
			long record_time = Singleton<DataPool>.me.LastSavedTime;
			DateTime recordDate  = Analysis (record_time);

				//取出天数
				System.TimeSpan myRecordDateTimeSpan = new TimeSpan (recordDate.Ticks);

				//取出服务器时间
				System.TimeSpan myServerDateTimeSpan = new TimeSpan(dateTimeServer.Ticks);

				//进行相减
				System.TimeSpan MyTimeCompareSpan = myRecordDateTimeSpan.Subtract (myServerDateTimeSpan).Duration();

				//服务器的时间大于设置的购买时间 让无限解锁
				if(MyTimeCompareSpan.Days > Singleton<DataPool>.me.BuyMaxNum){
					// Only whole days count: with BuyMaxNum 30, a gap of 30 days 23 hours keeps
					// the purchase, and 31 days clears it.
					Singleton<DataPool>.me.IsMaxLife = false;
					////清空数据
					Singleton<DataPool>.me.LastSavedTime = 0;
					Singleton<DataPool>.me.BuyMaxNum=0;
					Pref3.Flush();
				}


		}
	}

	/// <summary>
	/// 解析时间
	/// </summary>
	/// <returns>The analysis.</returns>
	/// <param name="time">Time.</param>
	private DateTime Analysis(long time)
	{
		// Both stored and server ticks are added to the same epoch, so only their difference
		// affects Compare.
		DateTime dt_1970 = TimeZone.CurrentTimeZone.ToLocalTime (new DateTime (1970, 1, 1));
		TimeSpan toNow = new TimeSpan (time);
		return dt_1970.Add (toNow);
	}
}
