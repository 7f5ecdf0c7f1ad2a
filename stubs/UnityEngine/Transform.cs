// Plain stand-in of the Unity engine (not Unity): Transform (world position, parent, children) and RectTransform.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

/// <summary>
/// Keeps the world position; children move with their parent because a move shifts the whole
/// subtree. Rotation is the object's own (not inherited from parents).
/// </summary>
public class Transform : Component, IEnumerable
{
    internal Vector3 pos;
    internal Quaternion rot = Quaternion.identity;
    internal Transform parentT;
    internal readonly List<Transform> children = new();

    public Vector3 position { get => pos; set => Shift(value - pos); }

    void Shift(Vector3 delta)
    {
        pos += delta;
        foreach (Transform child in children) child.Shift(delta);
    }

    /// <summary>Setting it keeps the world position; null makes the object a root.</summary>
    public Transform parent
    {
        get => parentT;
        set
        {
            if (value is not null && value.destroyed) value = null;
            if (ReferenceEquals(value, parentT)) return;
            for (Transform t = value; t is not null; t = t.parentT)
                if (ReferenceEquals(t, this)) throw new InvalidOperationException("A transform cannot be parented to itself or to one of its children.");
            parentT?.children.Remove(this);
            parentT = value;
            value?.children.Add(this);
            Engine.Refresh(gameObject, true);
        }
    }

    public int childCount => children.Count;

    public Transform GetChild(int index)
    {
        if (index < 0 || index >= children.Count) throw new ArgumentOutOfRangeException(nameof(index), "Transform child out of bounds");
        return children[index];
    }

    /// <summary>A direct child by name.</summary>
    public Transform Find(string n) => children.Find(c => c.name == n);

    public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

    public Quaternion rotation { get => rot; set => rot = value; }
    public Vector3 eulerAngles { get => rot.eulerAngles; set => rot = Quaternion.Euler(value); }
    public Vector3 forward => rot * Vector3.forward;
    public Vector3 right => rot * Vector3.right;

    public void LookAt(Vector3 worldPosition)
    {
        Vector3 d = worldPosition - pos;
        if (d.magnitude < 1e-6f) return;
        double horizontal = Math.Sqrt(d.x * d.x + d.z * d.z);
        float pitch = (float)(-Math.Atan2(d.y, horizontal) * Mathf.Rad2Deg);
        float yaw = (float)(Math.Atan2(d.x, d.z) * Mathf.Rad2Deg);
        rot = Quaternion.Euler(pitch, yaw, 0);
    }
}

/// <summary>A plain UI placement component (not a Transform here).</summary>
public class RectTransform : Component
{
    public Vector2 anchoredPosition { get; set; }
}
