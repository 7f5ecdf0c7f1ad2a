/*
 * Each frame, shows has or none depending on whether star idx of level is collected. A level of -1
 * takes currentLevelId once, at Start.
 */
using UnityEngine;
using UnityEngine.UI;
public class StarUI : MonoBehaviour
{
    public int idx = 1;
    public GameObject has;
    public GameObject none;
    public int level = -1;
    void Awake()
    {
        
    }
    void Start()
    {
        if (level == -1) { level = Singleton<DataPool>.me.currentLevelId; }
    }
    void OnEnable()
    {
    }
    void Update()
    {
        if (Singleton<DataPool>.me.GetStar(level, idx))
        {
            GUtil.ShowGameObject(has);
            GUtil.HideGameObject(none);
        }
        else
        {
            GUtil.HideGameObject(has);
            GUtil.ShowGameObject(none);
        }
    }
}
