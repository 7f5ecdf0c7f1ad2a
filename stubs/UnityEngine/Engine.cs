// Plain stand-in of the Unity engine (not Unity): the object registry, messages, invokes, coroutines and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

internal sealed record Invocation(MonoBehaviour target, MethodInfo method, double due, long order);

internal static class Engine
{
    internal static readonly List<GameObject> objects = new(); // live objects, creation order
    internal static readonly List<Invocation> invokes = new();
    internal static readonly List<Action> sdkMessages = new();   // Android SDK callbacks, delivered at the next frame
    internal static readonly List<Coroutine> coroutines = new();
    internal static readonly Dictionary<string, Action> scenes = new();
    internal static readonly List<string> sceneOrder = new();
    internal static readonly Dictionary<string, Object> resources = new();
    internal static readonly HashSet<KeyCode> keys = new();
    internal static readonly List<Touch> touches = new();
    internal static readonly List<string> clicks = new();
    internal static string pendingScene;
    internal static double time;
    internal static long frame, invokeOrder;
    internal static bool inGui;
    static int suspend;
    static readonly List<Component> deferred = new();

    // ---- waking: Awake / OnEnable / OnDisable follow activeInHierarchy and enabled ----

    internal static void Attach(GameObject go, Component c)
    {
        c.owner = go;
        go.components.Add(c);
        if (suspend > 0) { c.deferred = true; deferred.Add(c); }
        else Refresh(go, false);
    }

    /// <summary>While suspended (a scene builder, a copy) new components wait; at the end they wake in creation order.</summary>
    internal static void Suspend() => suspend++;

    internal static void Resume()
    {
        if (--suspend > 0) return;
        while (deferred.Count > 0)
        {
            var waking = new HashSet<GameObject>();
            foreach (Component c in deferred) { c.deferred = false; waking.Add(c.owner); }
            deferred.Clear();
            foreach (GameObject go in objects.ToArray())
                if (waking.Contains(go)) Refresh(go, false);
        }
    }

    /// <summary>Brings each component in line with its object: Awake once when active, OnEnable / OnDisable as due.</summary>
    internal static void Refresh(GameObject go, bool deep)
    {
        if (go.destroyed) return;
        foreach (Component c in go.components.ToArray())
        {
            if (c.destroyed || c.deferred) continue;
            if (!c.awoken && go.activeInHierarchy) { c.awoken = true; Send(c, "Awake", null); }
            if (c is not Behaviour b || c.destroyed) continue;
            bool on = go.activeInHierarchy && b.enabledFlag && c.awoken;
            if (on && !c.enableCalled) { c.enableCalled = true; Send(c, "OnEnable", null); }
            else if (!on && c.enableCalled) { c.enableCalled = false; Send(c, "OnDisable", null); }
        }
        if (deep)
            foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject, true);
    }

    internal static void DestroyObject(GameObject go)
    {
        if (go.destroyed || go.isAsset) return;
        go.dying = true;
        Refresh(go, true);
        Finish(go);
        go.transform.parentT?.children.Remove(go.transform);
        go.transform.parentT = null;
    }

    static void Finish(GameObject go)
    {
        foreach (Component c in go.components.ToArray())
        {
            if (c.destroyed) continue;
            if (c.awoken) Send(c, "OnDestroy", null);
            c.destroyed = true;
        }
        go.destroyed = true;
        objects.Remove(go);
        foreach (Transform child in go.transform.children.ToArray()) Finish(child.gameObject);
    }

    internal static void DestroyComponent(Component c)
    {
        if (c is Transform || c.owner is null) return;
        if (c.enableCalled) { c.enableCalled = false; Send(c, "OnDisable", null); }
        if (c.awoken) Send(c, "OnDestroy", null);
        c.destroyed = true;
        c.owner.components.Remove(c);
    }

    // ---- messages: found by name at any access level in the script's own types ----

    static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new();
    internal const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    static MethodInfo[] Methods(Type type, string name)
    {
        if (methodCache.TryGetValue((type, name), out MethodInfo[] found)) return found;
        var list = new List<MethodInfo>();
        for (Type t = type; t is not null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
            foreach (MethodInfo m in t.GetMethods(AnyInstance))
                if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1
                    && !list.Exists(k => k.GetBaseDefinition() == m.GetBaseDefinition()))
                    list.Add(m);
        return methodCache[(type, name)] = list.ToArray();
    }

    /// <summary>A one-parameter method that takes the value, else a parameterless one, else the first.</summary>
    static MethodInfo Pick(Type type, string name, object value)
    {
        MethodInfo[] ms = Methods(type, name);
        return ms.FirstOrDefault(m => value is not null && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(value))
            ?? ms.FirstOrDefault(m => m.GetParameters().Length == 0) ?? ms.FirstOrDefault();
    }

    /// <summary>Calls the message on one component if it has it; false when it has none.</summary>
    internal static bool Send(Component c, string name, object value)
    {
        MethodInfo m = Pick(c.GetType(), name, value);
        if (m is null) return false;
        ParameterInfo[] ps = m.GetParameters();
        Type pt = ps.Length == 1 ? ps[0].ParameterType : null;
        object[] args = pt is null ? null : new[] { value ?? (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
        Guard(() => m.Invoke(c, args), c.GetType().Name, m.Name);
        return true;
    }

    /// <summary>Catches what a script throws, as Unity does, and prints it; the frame goes on.</summary>
    internal static void Guard(Action action, string className, string methodName)
    {
        try { action(); }
        catch (Exception e)
        {
            while (e is TargetInvocationException && e.InnerException is not null) e = e.InnerException;
            Console.WriteLine("[Error] " + e.GetType().Name + ": " + e.Message + " in " + className + "." + methodName);
        }
    }

    internal static void SendMessage(GameObject go, string name, object value, bool upwards, SendMessageOptions options)
    {
        int received = 0;
        for (GameObject g = go; g is not null; g = upwards ? g.transform.parentT?.gameObject : null)
            foreach (Component c in g.components.ToArray())
                if (!c.destroyed && Send(c, name, value)) received++;
        if (received == 0 && options == SendMessageOptions.RequireReceiver)
            Console.WriteLine("[Error] SendMessage " + name + " has no receiver!");
    }

    /// <summary>To every component (enabled or not) of an active object: contacts.</summary>
    internal static void SendToObject(GameObject go, string name, object value)
    {
        if (!go.activeInHierarchy) return;
        foreach (Component c in go.components.ToArray())
            if (!c.destroyed) Send(c, name, value);
    }

    // ---- Invoke and coroutines ----

    internal static void AddInvoke(MonoBehaviour target, string methodName, float delay)
    {
        MethodInfo m = Methods(target.GetType(), methodName).FirstOrDefault(k => k.GetParameters().Length == 0);
        if (m is null) Console.WriteLine("[Error] Trying to Invoke method: " + target.GetType().Name + "." + methodName + " couldn't be called.");
        else invokes.Add(new Invocation(target, m, time + delay, invokeOrder++));
    }

    static void RunInvokes()
    {
        foreach (Invocation i in invokes.Where(i => i.due <= time + 1e-6).OrderBy(i => i.due).ThenBy(i => i.order).ToList())
            if (invokes.Remove(i) && !i.target.destroyed)
                Guard(() => i.method.Invoke(i.target, null), i.target.GetType().Name, i.method.Name);
        invokes.RemoveAll(i => i.target.destroyed);
    }

    internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
    {
        var co = new Coroutine { owner = owner, routine = routine, frame = frame };
        coroutines.Add(co);
        Step(co);
        return co;
    }

    static void Step(Coroutine co)
    {
        bool more = false;
        string method = co.routine.GetType().Name; // "<GetTime>d__5" for an iterator method GetTime
        int open = method.IndexOf('<'), close = method.IndexOf('>');
        if (open >= 0 && close > open) method = method.Substring(open + 1, close - open - 1);
        Guard(() => more = co.routine.MoveNext(), co.owner.GetType().Name, method);
        if (more) co.waitFor = co.routine.Current;
        else coroutines.Remove(co);
    }

    static void RunCoroutines()
    {
        foreach (Coroutine co in coroutines.ToArray())
        {
            if (!coroutines.Contains(co)) continue;
            if (co.owner.destroyed) { coroutines.Remove(co); continue; }
            // Only a WWW that is not done holds a coroutine back. Any other yielded value,
            // WaitForSeconds included, resumes it on the next frame, whereas Unity waits out the
            // given time.
            if (co.frame == frame || co.waitFor is WWW www && !www.isDone) continue;
            co.frame = frame;
            Step(co);
        }
    }

    // ---- scenes and the frame ----

    internal static void Load(string name, bool first = false)
    {
        if (!scenes.TryGetValue(name, out Action build))
        {
            Console.WriteLine("[Error] scene " + name + " is not registered");
            return;
        }
        foreach (GameObject go in objects.ToArray())
            if (!go.destroyed && !go.kept && !go.isAsset && go.transform.parentT is null) DestroyObject(go);
        Contacts.Clear();
        Suspend();
        try { build?.Invoke(); }
        finally { Resume(); }
        if (first) return; // as in Unity, the first scene gets no OnLevelWasLoaded
        int index = sceneOrder.IndexOf(name);
        foreach (GameObject go in objects.ToArray())
            foreach (Component c in go.components.ToArray())
                if (c is Behaviour && !c.destroyed && go.activeInHierarchy) Send(c, "OnLevelWasLoaded", index);
    }

    internal static void Frame()
    {
        if (pendingScene is not null)
        {
            string scene = pendingScene;
            pendingScene = null;
            Load(scene);
        }
        // Game time steps a fixed 0.02 s per frame, so frame 50 is time 1.0 whatever real time has
        // passed; in Unity, time follows the real frame duration.
        time = ++frame * 0.02;
        RunInvokes();
        foreach (Action message in sdkMessages.ToArray()) { sdkMessages.Remove(message); Guard(message, "AndroidJavaObject", "Call"); }
        RunCoroutines();
        EachBehaviour(c => { if (!c.started) { c.started = true; Send(c, "Start", null); } });
        // FixedUpdate runs exactly once per frame here; Unity runs it zero or more times per frame
        // to keep a fixed step.
        EachBehaviour(c => { if (c.started) Send(c, "FixedUpdate", null); });
        Contacts.Step();
        // No LateUpdate is ever sent; Unity calls it after every Update.
        EachBehaviour(c => { if (c.started) Send(c, "Update", null); });
        Host.RaiseTweens();
        Host.GuiDrawn = new List<string>();
        inGui = true;
        // OnGUI gets one call per frame; Unity calls it several times per frame, once per GUI
        // event.
        try { EachBehaviour(c => { if (c.started) Send(c, "OnGUI", null); }); }
        finally { inGui = false; }
        keys.Clear();
        touches.Clear();
    }

    /// <summary>Over a snapshot: live, enabled behaviours on active objects (checked when their turn comes).</summary>
    static void EachBehaviour(Action<Component> action)
    {
        foreach (GameObject go in objects.ToArray())
            foreach (Component c in go.components.ToArray())
                if (c is Behaviour && !c.destroyed && c.enableCalled && go.activeInHierarchy) action(c);
    }

    internal static void Reset(string prefsPath)
    {
        // Objects that teardown code creates (a singleton asked for again) are torn down too.
        for (int pass = 0; pass < 5 && objects.Exists(go => !go.destroyed && !go.isAsset); pass++)
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && !go.isAsset && go.transform.parentT is null) DestroyObject(go);
        foreach (GameObject go in objects)
        {
            foreach (Component c in go.components) c.destroyed = true;
            go.destroyed = true;
        }
        objects.Clear(); deferred.Clear(); invokes.Clear(); sdkMessages.Clear(); coroutines.Clear(); scenes.Clear(); sceneOrder.Clear();
        resources.Clear(); keys.Clear(); touches.Clear(); clicks.Clear(); Contacts.Clear();
        suspend = 0; pendingScene = null; inGui = false; time = 0; frame = 0;
        Screen.Reset();
        Application.Reset();
        Random.Reset();
        PlayerPrefs.Load(prefsPath ?? "playerprefs.txt");
    }

    /// <summary>A registered prefab leaves the scene: not a root, never woken, found or destroyed by a load.</summary>
    internal static void MakeAsset(GameObject go)
    {
        go.transform.parentT?.children.Remove(go.transform);
        go.transform.parentT = null;
        go.kept = false;
        MarkAsset(go);
    }

    static void MarkAsset(GameObject go)
    {
        go.isAsset = true;
        foreach (Transform child in go.transform.children) MarkAsset(child.gameObject);
    }
}

/// <summary>Instantiate: copies the object tree, its components and their field values.</summary>
internal static class Cloner
{
    internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
    {
        if (Object.Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
        GameObject source = original as GameObject ?? (original as Component)?.gameObject;
        if (source is null) return (T)original.ShallowCopy();
        var map = new Dictionary<Object, Object>();
        Engine.Suspend();
        try
        {
            GameObject copy = CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.ToArray())
                if (pair.Key is Component c && c is not Transform) CopyFields(c, (Component)pair.Value, map);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            return (T)map[original];
        }
        finally { Engine.Resume(); }
    }

    static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
    {
        var copy = new GameObject(source.name) { tag = source.tag, activeFlag = source.activeFlag };
        copy.transform.pos = source.transform.pos;
        copy.transform.rot = source.transform.rot;
        if (parent is not null) { copy.transform.parentT = parent; parent.children.Add(copy.transform); }
        map[source] = copy;
        map[source.transform] = copy.transform;
        foreach (Component c in source.components)
        {
            if (c is Transform || c.destroyed) continue;
            var made = (Component)Activator.CreateInstance(c.GetType(), true);
            if (c is Behaviour b) ((Behaviour)made).enabledFlag = b.enabledFlag;
            Engine.Attach(copy, made);
            map[c] = made;
        }
        foreach (Transform child in source.transform.children) CopyTree(child.gameObject, copy.transform, map);
        return copy;
    }

    static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
    {
        // Every instance field from the script type down to MonoBehaviour is copied, private and
        // non-serialized ones too, whereas Unity's Instantiate copies only serialized fields and
        // leaves the others at their defaults.
        for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            foreach (FieldInfo f in t.GetFields(Engine.AnyInstance))
                f.SetValue(to, Remap(f.GetValue(from), map));
    }

    /// <summary>References into the copied tree point at the copies; arrays and lists are new ones.</summary>
    static object Remap(object value, Dictionary<Object, Object> map)
    {
        if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
        if (value is Array array && array.Rank == 1)
        {
            var result = (Array)array.Clone();
            for (int i = 0; i < result.Length; i++) result.SetValue(Remap(result.GetValue(i), map), i);
            return result;
        }
        if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
        {
            var result = (IList)Activator.CreateInstance(value.GetType());
            foreach (object item in list) result.Add(Remap(item, map));
            return result;
        }
        return value;
    }
}
