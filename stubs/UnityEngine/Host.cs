// Plain stand-in of the Unity engine (not Unity): the host's side - scenes, resources, frames, input, reset.
using System;
using System.Collections.Generic;

namespace UnityEngine;

/// <summary>What the example and the tests call to drive the stand-in engine.</summary>
public static class Host
{
    public const float Step = 0.02f;                              // seconds per frame

    /// <summary>Labels and [buttons] drawn in the last OnGUI pass.</summary>
    public static List<string> GuiDrawn = new();

    /// <summary>Raised by Reset (plug-ins drop their state).</summary>
    public static event Action Cleared;

    /// <summary>Raised every frame at the tweens phase.</summary>
    public static event Action Tweens;

    /// <summary>A fresh engine: every object destroyed, registrations and input dropped, Time 0, PlayerPrefs reloaded.</summary>
    public static void Reset(string prefsPath = null)
    {
        Engine.Reset(prefsPath);
        GuiDrawn = new List<string>();
        Cleared?.Invoke();
    }

    /// <summary>Registers a scene builder; its build index is the registration order.</summary>
    public static void RegisterScene(string name, Action build)
    {
        if (!Engine.sceneOrder.Contains(name)) Engine.sceneOrder.Add(name);
        Engine.scenes[name] = build;
    }

    /// <summary>What Resources.Load(path) answers; a GameObject becomes an asset (a prefab) that leaves the scene.</summary>
    public static void RegisterResource(string path, Object obj)
    {
        Engine.resources[path] = obj;
        if (obj is GameObject go) Engine.MakeAsset(go);
    }

    /// <summary>Loads that scene at once (the host's first scene: no OnLevelWasLoaded).</summary>
    public static void LoadScene(string name) => Engine.Load(name, true);

    public static void Frame() => Engine.Frame();

    public static void Key(KeyCode key) => Engine.keys.Add(key);

    public static void Touch(Vector2 position, TouchPhase phase) => Engine.touches.Add(new UnityEngine.Touch { position = position, phase = phase });

    /// <summary>GUILayout.Button(label) answers true once, at the next OnGUI that draws it.</summary>
    public static void ClickGui(string label) => Engine.clicks.Add(label);

    /// <summary>Live root objects (kept ones included, assets excluded), in creation order.</summary>
    public static List<GameObject> Roots() => Engine.objects.FindAll(go => !go.destroyed && !go.isAsset && go.transform.parentT is null);

    internal static void RaiseTweens()
    {
        if (Tweens is null) return;
        foreach (Action handler in Tweens.GetInvocationList())
            Engine.Guard(handler, handler.Method.DeclaringType?.Name, handler.Method.Name);
    }
}
