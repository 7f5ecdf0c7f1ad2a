/*
 * Spawns a copy of a Resources prefab at its own position, then steps itself forward by length, so
 * repeated Create calls lay copies end to end. When AddIndex is set, the prefab path gets a number
 * suffix, either cycling through MinIndex to MaxIndex or drawn at random.
 */
using UnityEngine;

public class LoopElement : MonoBehaviour
{
    public string PrefabName = "";
    public string Tag = "";
    public float length = 10f;
    public bool AddIndex = false;
    public bool RandomIndex = false;
    public int MaxIndex = 1;
    public int MinIndex = 0;
    private int lastIndex = -1;
    public int Index
    {
        // Each read changes lastIndex, so sequential indices advance per read: Min 0, Max 2 gives
        // 0, 1, 2, 0.
        get
        {
            int index = -1;
            if (!AddIndex)
            {
                return index;
            }

            if (!RandomIndex)
            {
                index = lastIndex + 1;
                if (index > MaxIndex)
                {
                    index = MinIndex;
                }
            }
            else
            {
                // The int max is exclusive, hence MaxIndex + 1 to include it.
                index = UnityEngine.Random.Range(MinIndex, MaxIndex + 1);
            }
            lastIndex = index;
            return index;
        }
    }
    public string GetIndexPost()
    {
        string result = "";
        if (AddIndex)
        {
            result = Index.ToString();
        }
        return result;
    }

    private void Awake()
    {
        // Makes the first sequential read return MinIndex.
        lastIndex = MinIndex-1;
    }
    void Update()
    {

    }

    public void Create()
    {
        var go = GUtil.InstancePrefab(PrefabName + GetIndexPost(), transform.position);
        go.name = PrefabName + "_loop";
        go.tag = Tag;
        transform.position = transform.position + transform.forward.normalized * length;
    }
}
