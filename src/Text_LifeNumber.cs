/*
 * Writes the life count into its Text each frame, or "Max" when max life is owned.
 */
using UnityEngine;
using UnityEngine.UI;

public class Text_LifeNumber : MonoBehaviour {
    private Text txt;
    void Awake()
    {
        txt = GetComponent<Text>();
    }
    public void Update()
    {
        if (Singleton<DataPool>.me.IsMaxLife)
        {
            txt.text ="Max" ;
        }
        else
        {
            txt.text = Singleton<DataPool>.me.LifeNumber.ToString();
        }
    }
}
