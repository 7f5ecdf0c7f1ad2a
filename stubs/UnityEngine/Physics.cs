// Plain stand-in of the Unity engine (not Unity): sphere colliders, contact messages, rays and the camera ray.
using System;
using System.Collections.Generic;

namespace UnityEngine;

/// <summary>A sphere of this radius at its object's position.</summary>
public class Collider : Component
{
    public float radius { get; set; } = 0.5f;
    public bool isTrigger { get; set; }
    public bool enabled { get; set; } = true;
}

/// <summary>A circle of this radius at its object's position, in x and y only.</summary>
public class Collider2D : Component
{
    public float radius { get; set; } = 0.5f;
    public bool isTrigger { get; set; }
    public bool enabled { get; set; } = true;
}

public class Collision
{
    public Collider collider { get; internal set; }
    public GameObject gameObject => collider.gameObject;
}

public class Collision2D
{
    public Collider2D collider { get; internal set; }
    public GameObject gameObject => collider.gameObject;
}

public struct Ray
{
    public Vector3 origin { get; set; }
    public Vector3 direction { get; set; }
    public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
}

public struct RaycastHit
{
    public Collider collider { get; internal set; }
    public Vector3 point { get; internal set; }
    public float distance { get; internal set; }
}

public static class Physics
{
    /// <summary>Every sphere collider the ray enters within maxDistance (unsorted, creation order).</summary>
    public static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
    {
        var hits = new List<RaycastHit>();
        Vector3 d = ray.direction.normalized;
        foreach (Collider c in Contacts.Live<Collider>(k => k.enabled))
        {
            Vector3 toCenter = c.transform.position - ray.origin;
            float along = Vector3.Dot(toCenter, d);
            float off2 = Vector3.Dot(toCenter, toCenter) - along * along, r2 = c.radius * c.radius;
            if (off2 > r2) continue;
            float t = along - (float)Math.Sqrt(r2 - off2);
            if (t < 0 || t > maxDistance) continue;
            hits.Add(new RaycastHit { collider = c, point = ray.origin + d * t, distance = t });
        }
        return hits.ToArray();
    }
}

/// <summary>60 degrees of vertical field of view over the Screen size, from the camera's position and rotation.</summary>
public class Camera : Component
{
    public Ray ScreenPointToRay(Vector3 position)
    {
        double tan = Math.Tan(30 * Math.PI / 180), w = Screen.width, h = Screen.height;
        var local = new Vector3((float)((position.x / w * 2 - 1) * tan * w / h), (float)((position.y / h * 2 - 1) * tan), 1);
        // The ray starts at the camera's position, while Unity starts it on the near clip plane
        // and uses the camera's own field of view.
        return new Ray(transform.position, transform.rotation * local);
    }
}

/// <summary>Each frame, after FixedUpdate: pairs of overlapping colliders get their messages.</summary>
internal static class Contacts
{
    static readonly Dictionary<(Collider, Collider), bool> pairs3 = new();
    static readonly Dictionary<(Collider2D, Collider2D), bool> pairs2 = new();

    internal static void Clear() { pairs3.Clear(); pairs2.Clear(); }

    internal static List<T> Live<T>(Func<T, bool> on) where T : Component
    {
        var list = new List<T>();
        foreach (GameObject go in Engine.objects.ToArray())
            if (go.activeInHierarchy)
                foreach (Component c in go.components)
                    if (c is T t && !c.destroyed && on(t)) list.Add(t);
        return list;
    }

    internal static void Step()
    {
        // Pairs get messages whether or not either object has a Rigidbody, while Unity sends
        // collision and trigger messages only when at least one side has one.
        Run(pairs3, Live<Collider>(c => c.enabled), c => c.radius, c => c.isTrigger, false,
            "OnTriggerEnter", "OnCollisionEnter", "OnCollisionStay", "OnCollisionExit", other => new Collision { collider = other });
        Run(pairs2, Live<Collider2D>(c => c.enabled), c => c.radius, c => c.isTrigger, true,
            "OnTriggerEnter2D", "OnCollisionEnter2D", "OnCollisionStay2D", "OnCollisionExit2D", other => new Collision2D { collider = other });
    }

    static void Run<T>(Dictionary<(T, T), bool> pairs, List<T> live, Func<T, float> radius, Func<T, bool> trigger, bool flat,
        string onTrigger, string onEnter, string onStay, string onExit, Func<T, object> collision) where T : Component
    {
        var now = new HashSet<(T, T)>();
        for (int i = 0; i < live.Count; i++)
            for (int j = i + 1; j < live.Count; j++)
            {
                T a = live[i], b = live[j];
                Vector3 d = a.transform.position - b.transform.position;
                if (flat) d.z = 0;
                if (d.magnitude >= radius(a) + radius(b)) continue;
                now.Add((a, b));
                if (!pairs.TryGetValue((a, b), out bool isTrigger))
                {
                    isTrigger = trigger(a) || trigger(b);
                    pairs[(a, b)] = isTrigger;
                    // A trigger pair gets only OnTriggerEnter, once; the OnTriggerStay and
                    // OnTriggerExit messages that Unity sends are never sent here.
                    if (isTrigger) Both(a, b, onTrigger, x => x);
                    else Both(a, b, onEnter, collision);
                }
                else if (!isTrigger) Both(a, b, onStay, collision);
            }
        var liveSet = new HashSet<T>(live);
        foreach (var pair in new List<(T, T)>(pairs.Keys))
        {
            if (now.Contains(pair)) continue;
            bool wasTrigger = pairs[pair];
            pairs.Remove(pair);
            // a pair that ends because one side left (inactive, disabled, destroyed) ends silently
            if (!wasTrigger && liveSet.Contains(pair.Item1) && liveSet.Contains(pair.Item2)) Both(pair.Item1, pair.Item2, onExit, collision);
        }
    }

    static void Both<T>(T a, T b, string message, Func<T, object> argument) where T : Component
    {
        Engine.SendToObject(a.gameObject, message, argument(b));
        Engine.SendToObject(b.gameObject, message, argument(a));
    }
}
