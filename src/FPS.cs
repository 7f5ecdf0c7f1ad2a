/*
 * Shows a smoothed frame rate in txt, refreshed once per interval seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPS : MonoBehaviour {

    private int fps;
    private float lastdeltaTime = 1;
    private float interval = 1;
    public Text txt;
    private float lastupdate;
	// Use this for initialization
	void Start () {
        fps = (int)(1 / Time.deltaTime);
    }
	
	// Update is called once per frame
	void Update () {
        // Averages this frame's rate with the running value, so older frames fade out; for
        // example, 40 and 60 give 50.
        fps = (int)(1 / Time.deltaTime) + fps;
        fps = fps / 2;
        if (Time.time > lastupdate + interval)
        {
            this.txt.text = fps.ToString();
            // Reseeds from the current frame so the next window starts fresh.
            fps = (int)(1 / Time.deltaTime);
            lastupdate = Time.time;
        }
        
	}
}
