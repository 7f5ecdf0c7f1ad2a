/*
 * Shakes the Camera on this object: Shake records its position, Update offsets it by plus or minus
 * Value on x and y every interval seconds, and StopShake, invoked after time seconds, puts it
 * back.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShakeScreen : MonoBehaviour
{
    public float interval = 0.1f;
    public float Value = 0.1f;
    public float time = 0.5f;
    Vector3 pos;
    Camera cam;

    bool IsShake = false;

    float lastShake;



    void Start()
    {
        cam = GetComponent<Camera>();
    }

    void Update()
    {
        if ((IsShake && Time.time > lastShake + interval))
        {
            lastShake = Time.time;
            List<float> value = new List<float>();
            value.Add(-Value);
            value.Add(Value);
         
            // Integer Range gives 0 or 1, picking one of four diagonal corners.
            var x= Random.Range(0 ,2);
            var y= Random.Range(0 ,2);
            cam.transform.position = pos + new Vector3(value[x], value[y], 0);


        }
    }

    public void StopShake()
    {
        IsShake = false;
        cam.transform.position = pos;
    }

    public void Shake()
    {
        // The position is recorded when no shake runs and restored by StopShake after time seconds.
        if (!IsShake) { pos = cam.transform.position; }
        IsShake = true;
        // Each call schedules its own StopShake, so an earlier call can end a later shake early.
        Invoke("StopShake", time);
    }
}
