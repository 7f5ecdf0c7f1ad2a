/*
 * Moves the object along Direction on each physics step while IsBegin is set. The first Begin also
 * starts the level's background music.
 */
using UnityEngine;
using PelbeNia;

public class Move : MonoBehaviour
{
    public Vector3 Direction = Vector3.forward;

    public float speed = 30;

    public bool IsBegin;

    void Start()
    {
     
    }

    public void Begin()
    {
        if (!IsBegin)
        {
            // Levels above 8 use the stored random track, while lower levels use their own id as
            // the track.
            if(Singleton<DataPool>.me.currentLevelId>8)
            {
                int id = Singleton<DataPool>.me.GetBGMID(Singleton<DataPool>.me.currentLevelId);
                StartUp.Me.PlayBgm(id);
            }else
                StartUp.Me.PlayBgm(Singleton<DataPool>.me.currentLevelId);
        }
            IsBegin = true;
    }

    public void Stop()
    {
        // The music plays on the source that Begin started through StartUp.PlayBgm.
        StartUp.Me.ad.Stop();
        IsBegin = false;
    }

    private void FixedUpdate()
    {
        if (IsBegin)
        {
            // Direction is normalized so only speed sets the pace. Inside FixedUpdate, deltaTime
            // is the fixed step, so at speed 30 and 0.02 s the object moves 0.6 units.
            transform.position += Direction.normalized * speed * Time.deltaTime;
        }
    }
}
