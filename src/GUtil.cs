/*
 * Static helpers for Unity scenes: random draws from one shared System.Random, round-tripping
 * DateTime through a numeric string, showing, hiding and searching child objects, loading prefabs
 * from Resources, finding components under raycasts, creating objects that carry a behaviour,
 * rotating points about Y and formatting millisecond spans. The three InstancePrefab overloads
 * without a type parameter all end in the one taking a position and a rotation.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GUtil
{
    static System.Random random = new System.Random();
    public static bool RandomBool(float probability)
    {
        
        // NextDouble lies in [0, 1), so a probability of 0 or below never returns true, 1 or above
        // always does, and 0.3 returns true about three times in ten.
        if ((float)random.NextDouble() < probability)
        {
            return true;
        }
        else
            return false;

    }
    public static int Range(int min, int max)
    {
        // The max is exclusive: Range(0, 3) yields 0, 1 or 2, and min equal to max returns min.
        return random.Next(min, max);
    }

    public static DateTime GetTimeFromBinaryString(string str)
    {
        // Reverses GetTimeBinaryString, which keeps the DateTime Kind; long.Parse throws on text
        // that is not an integer.
        return DateTime.FromBinary(long.Parse(str));
    }

    public static string GetTimeBinaryString(DateTime dt)
    {
        return dt.ToBinary().ToString();
    }

    public static float Distance(float a, float b)
    {
        // Absolute difference, so (2, 5) and (5, 2) both give 3.
        return Mathf.Abs(a - b);
    }

    public static void ShowGameObject(GameObject go)
    {
        // An object under an inactive parent is not active in the hierarchy, so it is still
        // activated here but stays hidden until the parent is shown.
        if (go != null && !go.activeInHierarchy)
        {
            go.SetActive(true);
        }
    }
    public static void HideGameObject(GameObject go)
    {
        // An object already hidden by an inactive parent is skipped, so its own active flag stays
        // on.
        if (go != null && go.activeInHierarchy)
        {
            go.SetActive(false);
        }
    }

    /// <summary>
    /// Returns the sign with 0 for zero, where Mathf.Sign gives 1; NaN fails both tests and also
    /// gives 0.
    /// </summary>
    public static float Normalized(float a)
    {
        if (a > 0)
        {
            return 1;
        }
        else if (a < 0)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }

    public static List<GameObject> GetAllChild(Transform trans)
    {
        List<GameObject> list = new List<GameObject>();

        // Only direct children are listed, not trans itself or deeper levels.
        foreach (Transform t in trans)
        {
            list.Add(t.gameObject);
        }

        return list;
    }

    public static void GetAllChildRecursive(Transform trans, List<GameObject> list)
    {
        foreach (Transform t in trans)
        {


            // Depth first: each child is added before its own descendants, and the list is
            // appended to, never cleared.
            list.Add(t.gameObject);

            if (t.childCount != 0)
            {
                GetAllChildRecursive(t, list);
            }
        }

    }
    public static GameObject FindGameObjectInChildren(string gameObjectName, Transform trans)
    {
        if (trans == null) { return null; }

        // The first match in depth-first order wins, so a child's whole subtree is searched before
        // its later siblings; trans itself is never matched.
        foreach (Transform t in trans)
        {
            if (t.name == gameObjectName)
            {
                return t.gameObject;
            }
            else
            {
                var found = FindGameObjectInChildren(gameObjectName, t);

                if (found != null)
                {
                    return found;
                }
            }
        }

        return null;
    }

    public static GameObject InstancePrefab(string path, Vector3 pos, Quaternion rot)
    {
        // Null when nothing is at the path or the asset is not a GameObject.
        GameObject prefab = Resources.Load(path) as GameObject;
        if (prefab != null)
        {
            return MonoBehaviour.Instantiate(prefab, pos, rot);
        }
        else return null;
    }

    public static GameObject InstancePrefab(string path, Vector3 pos)
    {
        return InstancePrefab(path, pos, Quaternion.identity);
    }

    public static GameObject InstancePrefab(string path)
    {
        // Integer Range excludes the max, so every axis lands between 5005 and 5099.
        int random = UnityEngine.Random.Range(5, 100);
        return InstancePrefab(path, new Vector3(5000 + random, 5000 + random, 5000 + random), Quaternion.identity);
    }

    public static T GetRayCast<T>(Vector2 ScreenPos, out RaycastHit hitInfo, Camera cam, float dis = 1000) where T : MonoBehaviour
    {
        T t = null;

        hitInfo = new RaycastHit();

        // The first hit carrying T is returned, taken in RaycastAll's order, which is not sorted
        // by distance; with none, t is null and hitInfo stays default.
        foreach (RaycastHit hit in Physics.RaycastAll(cam.ScreenPointToRay(ScreenPos), dis))
        {
            t = hit.collider.gameObject.GetComponent<T>();
            if (null != t)
            {
                hitInfo = hit;
                break;
            }
        }
        return t;
    }

    public static T[] GetRayCastAll<T>(Ray ray, float dis = 100000) where T : MonoBehaviour
    {
        List<T> templist = new List<T>();
        // Every collider with a T adds one entry; no hits give an empty array.
        foreach (RaycastHit hit in Physics.RaycastAll(ray, dis))
        {
            T element = hit.collider.gameObject.GetComponent<T>();
            if (null != element)
            {
                templist.Add(element);
            }
        }
        return templist.ToArray();
    }

    public static T InstancePrefab<T>(string path, string name, Transform parent, Vector3 position) where T : MonoBehaviour
    {
        Debug.Log(path);
        GameObject prefab = Resources.Load(path) as GameObject;
        if (prefab != null)
        {
            GameObject go = GameObject.Instantiate(prefab);
            // Position is set after parenting, so it is a world position.
            go.transform.parent = parent;
            go.transform.position = position;
            go.name = name;
            // A new T is added even if the prefab already has one.
            return go.AddComponent<T>();
        }
        else
        {
            Debug.Log("null");
            return null;
        }

    }

    public static T InstanceBehaviour<T>(string name) where T : MonoBehaviour
    {
        GameObject go = new GameObject(name);
        return go.AddComponent<T>();
    }

    public static T InstanceBehaviour<T>(string name, Transform parent) where T : MonoBehaviour
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        return go.AddComponent<T>();
    }

    public static T InstanceBehaviour<T>(string name, Transform parent, Vector3 position) where T : MonoBehaviour
    {
        GameObject go = new GameObject(name);
        // Setting parent keeps the world position, so the position set first survives.
        go.transform.position = position;
        go.transform.parent = parent;
        return go.AddComponent<T>();
    }


    public static T GetSingletonComponent<T>(GameObject go) where T : Component
    {
        // Returns the existing T or adds one, so the object ends up with at least one.
        T t = go.GetComponent<T>();
        if (t == null)
        {
            t = go.AddComponent<T>();
        }
        return t;
    }

    public static Vector3 pointYaxisRotate(float x, float z, float angle)
    {
        float theta2 = Mathf.Deg2Rad * angle;
        float cos = Mathf.Cos(theta2);
        float sin = Mathf.Sin(theta2);
        // Rotates the point about the Y axis by angle degrees and drops height: (1, 0) at 90 gives
        // (0, 0, -1).
        float tempx = (x * cos) + (z * sin);
        float tempz = (z * cos) - (x * sin);

        return new Vector3(tempx, 0, tempz);
    }

    /// <summary>
    /// 将毫秒转化为XX天XX时XX分XX秒
    /// </summary>
    public static string ConvertTimeToString(long time)
    {
        string total = "";
        // A TimeSpan tick is 100 ns, so 1 ms is 10000 ticks.
        long tick = time * 10000;

        System.TimeSpan ts = new System.TimeSpan(tick);

        // Zero parts are skipped: 90061000 ms gives 1天1时1分1秒, while anything under 1000 ms gives
        // an empty string, and milliseconds are always dropped.
        if (ts.Days != 0)
            total += ts.Days + "天";

        if (ts.Hours != 0)
            total += ts.Hours + "时";

        if (ts.Minutes != 0)
            total += ts.Minutes + "分";

        if (ts.Seconds != 0)
            total += ts.Seconds + "秒";

        return total;
    }

    public static void AddNoRepeatComponent<T>(GameObject gameObject) where T : MonoBehaviour
    {
        // Same check as GetSingletonComponent, but nothing is returned.
        if (gameObject.GetComponent<T>() == null)
        {
            gameObject.AddComponent<T>();
        }
    }
}
