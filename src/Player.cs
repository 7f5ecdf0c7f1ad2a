using UnityEngine;

/// <summary>
/// The runner. Jumps when an obstacle asks and saves the stars it touches.
/// </summary>
public class Player : MonoBehaviour
{
    public static Player me;
    public bool alive = true;
    public WaterColorGroup watercolor;
    private const float gravity = 9.81f;
    private bool jumping;
    private float jumpSpeed;
    private float groundY;

    void Awake()
    {
        me = this;
    }

    /// <summary>
    /// Rises at force units per second and falls back under gravity to the height it left from.
    /// </summary>
    public void Jump(float force)
    {
        if (!jumping)
        {
            groundY = transform.position.y;
            jumping = true;
        }
        jumpSpeed = force;
    }

    void FixedUpdate()
    {
        if (!jumping)
        {
            return;
        }
        jumpSpeed -= gravity * Time.deltaTime;
        Vector3 pos = transform.position;
        pos.y += jumpSpeed * Time.deltaTime;
        if (pos.y <= groundY)
        {
            pos.y = groundY;
            jumping = false;
        }
        transform.position = pos;
    }

    public void OnStarEnter(Star star)
    {
        Singleton<DataPool>.me.SetStar(Singleton<DataPool>.me.currentLevelId, star.Id, true);
    }
}
