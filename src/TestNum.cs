/*
 * Logs two numbers at start and, on the first trigger entry, deactivates its own object, with the
 * flag stopping any repeat.
 */
using UnityEngine;

public class TestNum : MonoBehaviour
{
    private bool enter;

    void Start()
    {
        Debug.Log(1);
        Debug.Log(2);
    }

    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (!enter)
        {
            gameObject.SetActive(false);
            enter = true;
            // Logs False, since the object was just deactivated.
            Debug.Log(gameObject.activeInHierarchy);
        }

    }
}
