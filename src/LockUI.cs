using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Visible only while its Level is locked.
/// </summary>
public class LockUI : MonoBehaviour
{
    private Image img;
    public int Level;
    // Use this for initialization
    void Awake()
    {
        img = GetComponent<Image>();
    }
    void OnEnable()
    {
        // Because the check runs in OnEnable, an object hidden here is not checked again until
        // something else enables it.
        if (Singleton<DataPool>.me.IsLevelLocked(Level))
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false) ;
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
