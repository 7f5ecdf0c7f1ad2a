/*
 * Publishes the most recently awoken PlayerCamera through the static field me.
 */
using UnityEngine;

public class PlayerCamera : MonoBehaviour
{
    public static PlayerCamera me;

    void Awake()
    {
        me = this;
    }
}
