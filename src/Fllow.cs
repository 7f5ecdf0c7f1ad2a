using System;
using UnityEngine;
// Make an object follow target's position
public class Fllow : MonoBehaviour
{
    // On which axis the object should move
    // if no x axis is checked, the object will not move on x
    public bool x = true;
    public bool y = true;
    public bool z = true;
    // the speed the object moves on axis
    // the speed only effect when object need to move
    public float speedX = 5.0f;
    public float speedY = 5.0f;
    public float speedZ = 5.0f;
    private float offsetX;
    private float offsetY;
    private float offsetZ;
    //the target you want object follow to
    public Transform target;
    // Start is called before the first frame update
    void Start()
    {
        offsetX = transform.position.x - target.position.x;
        offsetY = transform.position.y - target.position.y;
        offsetZ = transform.position.z - target.position.z;
        // Seeds Unity's global random generator from the clock, so random sequences differ from
        // run to run.
        UnityEngine.Random.InitState((int)DateTime.Now.Ticks);
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 goalPosition = transform.position;
        // Axes that are switched off keep their current value, since both vectors start from the
        // current position.
        Vector3 nextPosition = transform.position;
        
        if (x)
        {
            goalPosition.x = target.position.x + offsetX;
        }
        if (y)
        {
            goalPosition.y = target.position.y+offsetY;
        }
        if (z)
        {
            goalPosition.z = target.position.z + offsetZ;
        }
        
        // Each axis moves at most speed * deltaTime per frame: at speed 5 and 0.02 s, a 0.1 step;
        // a gap smaller than that snaps exactly onto the goal.
        if (GUtil.Distance(goalPosition.x, transform.position.x) < speedX * Time.deltaTime)
        {
            nextPosition.x = goalPosition.x;
        }
        else {
            nextPosition.x = transform.position.x + GUtil.Normalized(goalPosition.x - transform.position.x) * speedX * Time.deltaTime;
        }
        if (GUtil.Distance(goalPosition.y, transform.position.y) < speedY * Time.deltaTime)
        {
            nextPosition.y = goalPosition.y;
        }
        else
        {
            nextPosition.y = transform.position.y + GUtil.Normalized(goalPosition.y - transform.position.y) * speedY * Time.deltaTime;
        }
        if (GUtil.Distance(goalPosition.z, transform.position.z) < speedZ * Time.deltaTime)
        {
            nextPosition.z = goalPosition.z;
        }
        else
        {
            nextPosition.z = transform.position.z + GUtil.Normalized(goalPosition.z - transform.position.z) * speedZ * Time.deltaTime;
        }
        transform.position = nextPosition;
    }
}
