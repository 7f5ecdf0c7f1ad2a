/*
 * Plays SoundPath here at a volume that falls with z distance from the player; stays silent if the
 * player is dead or z is outside player z minus 10 to plus 3.
 */
using UnityEngine;
public class AnimEventSoundPlay : MonoBehaviour
{
    public string SoundPath = "";
    float distanceTemp;
    float soundTemp;
    void Start()
    {
        
    }
    public void SoundPlay()
    {
        if (!Player.me.alive)
        {
            return;
        }
        if (this.transform.position.z > Player.me.transform.position.z + 3 || this.transform.position.z < Player.me.transform.position.z - 10)
        {
            return;
        }
        distanceTemp = GUtil.Distance(transform.position.z, Player.me.transform.position.z);
        // Distance 4 gives 6, played at 0.6.
        soundTemp = 10 - distanceTemp;
        if (soundTemp <= 0)
        {
            return;
        }
        SoundManager.Me.Play(SoundPath, transform.position, soundTemp/10.0f);
    }

    // Update is called once per frame
    void Update()
    {

    }

}
