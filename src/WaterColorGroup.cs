/*
 * Keeps a set of water meshes in step. Start adds a WaterColor to each direct child with the
 * group's TurningTime, so TurnColor tweens them all over the same time and ChangeColor sets them
 * at once.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 管理当前颜色 和目标颜色 让时间完全一致
/// </summary>
public class WaterColorGroup : MonoBehaviour {

    public float TurningTime = 2;
    public List<WaterColor> objectList = new List<WaterColor>();
    public Color[] colorList;
    static WaterColorGroup me;

    Transform tempGo;
    WaterColor tempColor;
    void Awake()
    {
    }
    void Start () {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            tempGo = this.transform.GetChild(i);
            // Calls made before Start find no entries added from children.
            tempColor = tempGo.gameObject.AddComponent<WaterColor>();
            tempColor.TurningTime = TurningTime;
            objectList.Add(tempColor);
        }
	}
    /// <summary>
    /// id indexes colorList, so 0 picks its first color and it must be within the array's length.
    /// </summary>
    public void TurnColor(int id)
    {
        TurnColor(colorList[id]);
    }
    public void TurnColor(Color color)
    {
        // An empty list makes both TurnColor and ChangeColor do nothing.
        if (objectList.Count > 0)
        {
            for (int i = 0; i < objectList.Count; i++)
            {
                objectList[i].TurnColor(color);
            }
        }
    }
	
	public void ChangeColor(int id)
    {
        ChangeColor(colorList[id]);
    }
    public void ChangeColor(Color color)
    {
        if (objectList.Count > 0)
        {
            for (int i = 0; i < objectList.Count; i++)
            {
                objectList[i].ChangeColor(color);
            }
        }
    }
	// Update is called once per frame
	void Update () {
	
	}
}
