/*
 * Keeps a growing log in content and mirrors it to txt: Add appends a line, Clear empties it, and
 * Close hides the whole panel.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class DebugUI : MonoBehaviour {

    public string content;
    public Button btn_Close;
    public Button btn_Clear;
    public Text txt;
    // Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Add(string str)
    {
        // Each call adds a newline, and txt receives the entire accumulated string rather than
        // only the new line.
        content = content + str + "\n";
        txt.text = content;
    }

    public void Clear()
    {
        content = "";
        txt.text = content;

    }
    
    public void Close()
    {
        this.gameObject.SetActive(false);
    }
}
