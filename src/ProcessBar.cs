using UnityEngine;
using UnityEngine.UI;

public class ProcessBar : MonoBehaviour {

    Image img;
    // Use this for initialization
    void Start () {
        img = GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () {
        // The value is scaled from 0-100 down to the 0-1 fillAmount range, so 50 gives 0.5.
        img.fillAmount = Singleton<DataPool>.me.CurrentPercent /100;


    }
}
