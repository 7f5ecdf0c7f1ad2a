using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps a list of hidden objects; a new level starts with it empty.
/// </summary>
public class HideManager : MonoBehaviour
{
    private static HideManager me;
    public static HideManager Me
    {
        get
        {
            if (me == null)
            {
                GameObject obj = new GameObject("HideManager");
                me = obj.AddComponent<HideManager>();
            }
            return me;
        }
    }
    List<GameObject> hideList = new List<GameObject>();
    void Awake()
    {
        me = this;
    }

    public void Clear()
    {
        hideList.Clear();
    }
}
