// Plain stand-in of the Unity engine (not Unity): Object, GameObject, Component, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

/// <summary>Base of everything a scene holds. A destroyed object compares equal to null.</summary>
public class Object
{
    internal bool destroyed;
    public virtual string name { get; set; }

    internal static bool Dead(Object o) => o is null || o.destroyed;
    public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    public static implicit operator bool(Object o) => !Dead(o);
    public override bool Equals(object other) => other is null ? destroyed : ReferenceEquals(this, other);
    public override int GetHashCode() => base.GetHashCode();
    public override string ToString() => name + " (" + GetType().Name + ")";
    internal Object ShallowCopy() => (Object)MemberwiseClone();

    public static void Destroy(Object obj)
    {
        if (Dead(obj)) return;
        if (obj is GameObject go) Engine.DestroyObject(go);
        else if (obj is Component c) Engine.DestroyComponent(c);
        else obj.destroyed = true;
    }

    /// <summary>Keeps the root of the object (or of the component's object) across scene loads.</summary>
    public static void DontDestroyOnLoad(Object target)
    {
        GameObject go = target as GameObject ?? (target as Component)?.gameObject;
        if (Dead(go)) return;
        Transform t = go.transform;
        while (t.parentT is not null) t = t.parentT;
        t.gameObject.kept = true;
    }

    public static T Instantiate<T>(T original) where T : Object => Cloner.Clone(original, null, null);
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Cloner.Clone(original, position, rotation);
}

public sealed class GameObject : Object
{
    internal readonly List<Component> components = new();
    internal bool activeFlag = true, isAsset, kept, dying;

    public GameObject() : this("New Game Object") { }
    public GameObject(string name)
    {
        this.name = name;
        Engine.objects.Add(this);
        transform = new Transform();
        Engine.Attach(this, transform);
    }

    public Transform transform { get; }
    public GameObject gameObject => this;
    /// <summary>
    /// Any string is accepted here, while Unity throws when the tag is not defined in its tag list.
    /// </summary>
    public string tag { get; set; } = "Untagged";
    public bool activeSelf => activeFlag;
    public bool activeInHierarchy => !destroyed && !dying && !isAsset && activeFlag
        && (transform.parentT is null || transform.parentT.gameObject.activeInHierarchy);

    public void SetActive(bool value)
    {
        if (destroyed || activeFlag == value) return;
        activeFlag = value;
        Engine.Refresh(this, true);
    }

    public T GetComponent<T>()
    {
        foreach (Component c in components)
            if (!c.destroyed && c is T t) return t;
        return default(T);
    }

    public T[] GetComponents<T>()
    {
        var found = new List<T>();
        foreach (Component c in components)
            if (!c.destroyed && c is T t) found.Add(t);
        return found.ToArray();
    }

    /// <summary>This object's components and those of its active descendants.</summary>
    public T[] GetComponentsInChildren<T>()
    {
        var found = new List<T>();
        Collect(this, found, true);
        return found.ToArray();
    }

    static void Collect<T>(GameObject go, List<T> found, bool self)
    {
        if (!self && !go.activeFlag) return;
        found.AddRange(go.GetComponents<T>());
        foreach (Transform child in go.transform.children) Collect(child.gameObject, found, false);
    }

    public T AddComponent<T>() where T : Component
    {
        if (typeof(T) == typeof(Transform)) return (T)(Component)transform;
        T c = (T)Activator.CreateInstance(typeof(T), true);
        Engine.Attach(this, c);
        return c;
    }

    /// <summary>The first active object of that name, in creation order.</summary>
    public static GameObject Find(string name) => Engine.objects.Find(go => go.name == name && go.activeInHierarchy);

    const SendMessageOptions Require = SendMessageOptions.RequireReceiver;
    public void SendMessage(string methodName) => Engine.SendMessage(this, methodName, null, false, Require);
    public void SendMessage(string methodName, object value) => Engine.SendMessage(this, methodName, value, false, Require);
    public void SendMessage(string methodName, SendMessageOptions options) => Engine.SendMessage(this, methodName, null, false, options);
    public void SendMessage(string methodName, object value, SendMessageOptions options) => Engine.SendMessage(this, methodName, value, false, options);
    public void SendMessageUpwards(string methodName, object value) => Engine.SendMessage(this, methodName, value, true, Require);
    public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) => Engine.SendMessage(this, methodName, value, true, options);
}

public class Component : Object
{
    internal GameObject owner;
    internal bool awoken, enableCalled, started, deferred;

    public GameObject gameObject => owner;
    public Transform transform => owner?.transform;
    public override string name { get => owner?.name; set { if (owner is not null) owner.name = value; } }
    public string tag { get => owner.tag; set => owner.tag = value; }

    public T GetComponent<T>() => owner.GetComponent<T>();
}

public class Behaviour : Component
{
    internal bool enabledFlag = true;

    /// <summary>Setting it runs OnEnable / OnDisable when the object is active in the hierarchy.</summary>
    public bool enabled
    {
        get => enabledFlag;
        set
        {
            if (enabledFlag == value) return;
            enabledFlag = value;
            if (owner is not null) Engine.Refresh(owner, false);
        }
    }
}

public class MonoBehaviour : Behaviour
{
    public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time);
    public void CancelInvoke() => Engine.invokes.RemoveAll(i => ReferenceEquals(i.target, this));
    public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => ReferenceEquals(i.target, this) && i.method.Name == methodName);
    public bool IsInvoking(string methodName) => Engine.invokes.Exists(i => ReferenceEquals(i.target, this) && i.method.Name == methodName);
    public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
}

/// <summary>A running coroutine: what it waits for, and the frame it last ran in.</summary>
public sealed class Coroutine
{
    internal MonoBehaviour owner;
    internal IEnumerator routine;
    internal object waitFor;
    internal long frame;
}

[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
public class HeaderAttribute : Attribute
{
    public readonly string header;
    public HeaderAttribute(string header) { this.header = header; }
}
