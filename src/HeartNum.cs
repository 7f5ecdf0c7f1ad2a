using UnityEngine;
using UnityEngine.UI;
using PelbeNia;

/// <summary>
/// 生命值
/// </summary>
public class HeartNum : MonoBehaviour {
    Text txt;
	void Awake () {
        txt = GetComponent<Text>();
    }

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Refreshed every frame. A bought max life shows "Max" instead of the stored count.
        if (DataPool.me.IsMaxLife)
        {
            txt.text = "Max";
        }
        else
        {
            txt.text = DataPool.me.LifeNumber.ToString();
        }
    }
}
