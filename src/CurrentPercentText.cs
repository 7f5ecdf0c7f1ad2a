/*
 * Refreshes its Text with DataPool's current percent at most once per real-time second, unaffected
 * by timeScale.
 */
using UnityEngine;
using UnityEngine.UI;

public class CurrentPercentText : MonoBehaviour {

	private float lastupdate;
	private float interval = 1f;

	private Text txt;

	// Use this for initialization
	void Start () {
		txt = GetComponent<Text> ();
	}
	

	void Update () {
		if (Time.realtimeSinceStartup >= lastupdate + interval) {
			lastupdate = Time.realtimeSinceStartup;
			txt.text = Singleton<DataPool>.me.CurrentPercent + "%";
		}
	}
}
