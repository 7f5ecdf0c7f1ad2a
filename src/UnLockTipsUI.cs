/*
 * Shows a hint containing the current level's LockStars count. The OnEnable text, which runs right
 * after Awake, replaces Awake's shorter text each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnLockTipsUI : MonoBehaviour
{

    private Text txt;
    public void OnEnable()
    {
        txt.text = "喵喵提示：注意到关卡中的星星了吗？ 收集 " + Singleton<DataPool>.me.LockStars[Singleton<DataPool>.me.currentLevelId] + " 颗星星即可以永久拥有改关卡 ！";

    }
    void Awake()
    {
        txt = GetComponent<Text>();
        txt.text = "收集" + Singleton<DataPool>.me.LockStars[Singleton<DataPool>.me.currentLevelId] + "颗星星解锁关卡";
    }
    void Update()
    {
        
    }
}
