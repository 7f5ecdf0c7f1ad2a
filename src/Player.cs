using UnityEngine;

/// <summary>
/// The runner. Jumps when an obstacle asks, saves the stars it touches, sets the progress while
/// alive and ends the run at the first obstacle it touches.
/// </summary>
public class Player : MonoBehaviour
{
    public static Player me;
    public bool alive = true;
    public WaterColorGroup watercolor;
    /// <summary>
    /// The level's length along z: the progress is z over it, in percent.
    /// </summary>
    public float length;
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

    void Update()
    {
        if (alive)
        {
            Singleton<DataPool>.me.CurrentPercent = transform.position.z / length * 100;
        }
    }

    /// <summary>
    /// Sent by the runner's CollisionMessage3D when it touches an obstacle; only the first counts.
    /// </summary>
    public void Die()
    {
        if (!alive)
        {
            return;
        }
        alive = false;
        GetComponent<Move>().Stop();
        if (!Singleton<DataPool>.me.IsMaxLife)
        {
            Singleton<DataPool>.me.LifeNumber--;
        }
        Singleton<DataPool>.me.GameCount();
        // The play counter comes back to 0 every 3 or 4 plays: time for an interstitial.
        if (PlayerPrefs.GetInt("gamecount") == 0)
        {
            StartUp.Me.ShowChaping();
        }
        StartUp.Me.UI_Clear.SetActive(true);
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
