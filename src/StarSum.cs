using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the total star count, read only on enable.
/// </summary>
public class StarSum : MonoBehaviour {
    private Text txt;
    // Use this for initialization
    void Awake()
    {
        txt = GetComponent<Text>();
    }
    void Start () {
		
	}
	void OnEnable () {
        txt.text = Singleton<DataPool>.me.StarNumber.ToString();
    }
    // Update is called once per frame
    void Update () {
		
	}
}
