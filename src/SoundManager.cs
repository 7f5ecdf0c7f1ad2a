/*
 * Loads audio clips from Resources, caches them by path, plays one-shot sounds at world positions
 * and drives background music on two AudioSources that can crossfade. Me creates a persistent
 * manager object on first use. Awake registers that object, adds both sources and subscribes to
 * the DataPool volume event so the music volume follows the global volume.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
// Manage loaded sounds
public class SoundManager : MonoBehaviour
{
    private static SoundManager me;
    Dictionary<string, AudioClip> Map = new Dictionary<string, AudioClip>();
    List<AudioSource> playingSource = new List<AudioSource>();
    List<AudioSource> waitingSource = new List<AudioSource>();
    public static SoundManager Me
    {
        get
        {
            if (me == null)
            {
                // The new component's Awake assigns me, so later Me calls return this same
                // instance.
                GameObject obj = new GameObject("SoundManager");
                return obj.AddComponent<SoundManager>();
            }
            return me;
        }
    }
    public AudioSource source1;
    public AudioSource source2;
    public AudioSource currentBgm;
    public AudioClip tempClip;
    private void Awake() {
        // Subscribed here and removed in OnDestroy, so the event does not call into a destroyed
        // component.
        Singleton<DataPool>.me.OnVolumeChange += OnVolumeChange;
        source1 = gameObject.AddComponent<AudioSource>();
        source2 = gameObject.AddComponent<AudioSource>();
        currentBgm = source1;
        me = this;
        DontDestroyOnLoad(this.gameObject);
    }

    public void OnVolumeChange()
    {
        currentBgm.volume = Singleton<DataPool>.me.Volume;
    }

    public void OnDestroy()
    {
        Singleton<DataPool>.me.OnVolumeChange -= OnVolumeChange;
    }

    public AudioClip Load(string path)
    {
        if (!Map.ContainsKey(path))
        {
            // A path whose load yields no AudioClip is still cached, as null, so later calls for
            // that path skip Resources.Load.
            Map.Add(path, Resources.Load(path) as AudioClip);
        }
        return Map[path];
    }

    public void Play(string path, Vector3 pos, float value)
    {
        if (string.IsNullOrEmpty(path))
        {
            return;
        }
        Debug.Log(path);
        
        // The final volume is value times the global volume; for example, value 0.6 with global
        // volume 0.5 plays at 0.3.
        AudioSource.PlayClipAtPoint(Load(path), pos, value * Singleton<DataPool>.me.Volume);
    }
    
   

    public void Play(string path,Vector3 pos)
    {
        tempClip = Load(path);
        
        AudioSource.PlayClipAtPoint(tempClip, pos, Singleton<DataPool>.me.Volume);
    }

    public AudioSource GetSource()
    {   
        AudioSource sourceTemp;
        if (waitingSource.Count > 0)
        {

            sourceTemp =waitingSource[0];
        }
        else
        {
            GameObject obj = new GameObject("AudioSource");
            obj.transform.parent = this.transform;
            sourceTemp = obj.AddComponent<AudioSource>();
        }
        return sourceTemp;
    }

    // Clear Map
    public void Clear()
    {
        Map.Clear();
    }
    public void OnDisable()
    {
        // Disabling the component empties the clip cache, so the next Load of each path goes back
        // to Resources.
        Clear();
    }

    public void LoadBgm(string path)
    {
        currentBgm.clip = Load(path);
    }

    public void PlayBgm(string path)
    {
        currentBgm.Stop();
        currentBgm.volume =Singleton<DataPool>.me.Volume;
        currentBgm.clip = Load(path);
        currentBgm.Play();
    }

    public void PauseBgm()
    {
        currentBgm.Pause();
    }

    public void ContinueBgm()
    {
        currentBgm.Play();
    }
    AudioSource tempOtherBgm;

    AudioClip tempclip;
    /// <summary>
    /// Crossfades to a new track over one second. The current source fades to 0 while the other
    /// source restarts at volume 0 and fades to 1, and then the two swap roles. With source1
    /// playing, source2 takes the new clip and becomes currentBgm.
    /// </summary>
    public void ChangeBgm(string path)
    {
        // With the global volume at 0, no switch happens and the current track stays as it is.
        if (Singleton<DataPool>.me.Volume == 0)
        {
            return;
        }
        if (currentBgm == source1)
        {
            tempOtherBgm = source2;
        }
        else
        {
            tempOtherBgm = source1;
        }
        currentBgm.DOFade(0.0f, 1.0f);
        tempOtherBgm.Stop();
        tempclip = Load(path);
        if (tempclip != null)
        {
            tempOtherBgm.clip = tempclip;
            tempOtherBgm.volume = 0;
            tempOtherBgm.Play();
            tempOtherBgm.DOFade(1.0f, 1.0f);
        }
        
        currentBgm = tempOtherBgm;
    }

    public void StopBgmFade(float time)
    {
        currentBgm.DOFade(0.0f, time);
    }

    public void StopBgm()
    {
        currentBgm.Stop();
    }
}
