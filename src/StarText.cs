/*
 * Fills the {NeedStar} and {StarNumber} placeholders in its Text with the current level's required
 * stars and the player's star count.
 */
using UnityEngine;
using UnityEngine.UI;
public class StarText : MonoBehaviour {

    Text txt;
    string tempstr;
    void Awake () {
        txt = this.GetComponent<Text>();
    }
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Results are written back into txt.text, so once a placeholder is gone, the numbers stay
        // as first filled.
        tempstr = txt.text.Replace("{NeedStar}", Singleton<DataPool>.me.LockStars[Singleton<DataPool>.me.currentLevelId].ToString());
        if (tempstr != txt.text)
        {
            txt.text = tempstr;
        }
        tempstr = txt.text.Replace("{StarNumber}", Singleton<DataPool>.me.StarNumber.ToString());
        if (tempstr != txt.text)
        {
            txt.text = tempstr;
        }
    }
}
