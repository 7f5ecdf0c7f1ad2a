/*
 * Places a marker along a bar on each enable, using DataPool's CurrentPercent.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class ProgressCat : MonoBehaviour {
    const float leftPos = -383;
    const float rightPos = 310;
    const float length = 740;
    private RectTransform trans;
    void Awake () {
        trans = GetComponent<RectTransform>();
    }
	
	void Start () {
		
	}
	
    void OnEnable()
    {
        // x moves linearly from -383 at 0% to 310 at 100%; for 50%, -383 + 693 × 0.5 = -36.5.
        trans.anchoredPosition = new Vector2(leftPos + (rightPos - leftPos) * Singleton<DataPool>.me.CurrentPercent / 100f, 30.5f);
    }
	// Update is called once per frame
	void Update ()
    {
	}
}
