using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Shows the completion percent for levelId, refreshed every frame.
/// </summary>
public class PercentText : MonoBehaviour {

    private Text txt;
    public int levelId;
	// Use this for initialization
	void Start ()
    {
        txt = GetComponent<Text>();
        txt.text = Singleton<DataPool>.me.GetLevelPercent(levelId) + "%";
    }
	
	// Update is called once per frame
	void Update ()
    {
        txt.text = Singleton<DataPool>.me.GetLevelPercent(levelId) +"%";
    }
}
