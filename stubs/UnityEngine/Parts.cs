// Plain stand-in of the Unity engine (not Unity): audio, animator, font, material, mesh renderer, canvas group.
using System;

namespace UnityEngine;

public class AudioClip : Object
{
    public AudioClip(string name) { this.name = name; }
}

/// <summary>Remembers its clip and volume; Play, Stop and Pause print what the speaker does.</summary>
public class AudioSource : Behaviour
{
    public AudioClip clip { get; set; }
    public float volume { get; set; } = 1;
    public bool isPlaying { get; private set; }

    static string ClipName(AudioClip c) => Dead(c) ? "(none)" : c.name;

    public void Play() { isPlaying = true; Console.WriteLine("[Audio] play " + ClipName(clip) + " volume " + Fmt.F(volume)); }
    public void Stop() { isPlaying = false; Console.WriteLine("[Audio] stop " + ClipName(clip)); }
    public void Pause() { isPlaying = false; Console.WriteLine("[Audio] pause " + ClipName(clip)); }

    public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1)
    {
        Console.WriteLine("[Audio] play " + ClipName(clip) + " at " + position + " volume " + Fmt.F(volume));
    }
}

/// <summary>Prints each trigger and remembers the last one.</summary>
public class Animator : Behaviour
{
    public string lastTrigger { get; private set; }

    public void SetTrigger(string name)
    {
        lastTrigger = name;
        Console.WriteLine("[Anim] " + gameObject?.name + " trigger " + name);
    }
}

public class Font : Object
{
    public Font(string name) { this.name = name; }
}

public class Material : Object
{
    public Material() { name = "Material"; }
    public Color color { get; set; } = Color.white;
}

/// <summary>Its material is an instance of its own, made on first read.</summary>
public class MeshRenderer : Component
{
    Material own;
    public Material material { get => own ??= new Material(); set => own = value; }
}

public class CanvasGroup : Component
{
    public float alpha { get; set; } = 1;
}
