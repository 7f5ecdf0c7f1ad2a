// Plain stand-in of the Unity engine (not Unity): Time, Screen, Application, Debug, Input, PlayerPrefs, Resources, GUILayout.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine;

public static class Time
{
    public static float time => (float)Engine.time;
    /// <summary>
    /// deltaTime is always the host's fixed Host.Step in this stub, unlike Unity, where it is the
    /// measured length of the last frame.
    /// </summary>
    public static float deltaTime => Host.Step;
    public static float fixedDeltaTime => Host.Step;
    public static float realtimeSinceStartup => (float)Engine.time;
}

public static class Screen
{
    public static int width { get; private set; } = 750;
    public static int height { get; private set; } = 1334;
    public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    internal static void Reset() => SetResolution(750, 1334, true);
}

public enum RuntimePlatform { WindowsEditor, OSXEditor, IPhonePlayer, Android }
public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

public static class Application
{
    public static RuntimePlatform platform { get; set; } = RuntimePlatform.IPhonePlayer;
    public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
    public static int targetFrameRate { get; set; } = -1;
    /// <summary>
    /// OpenURL only prints the address here, while Unity opens it.
    /// </summary>
    public static void OpenURL(string url) => Console.WriteLine("[URL] " + url);
    /// <summary>
    /// Quit only prints here, while Unity closes the player.
    /// </summary>
    public static void Quit() => Console.WriteLine("[Quit]");

    internal static void Reset()
    {
        platform = RuntimePlatform.IPhonePlayer;
        internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        targetFrameRate = -1;
    }
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine("[Log] " + (message is null ? "Null" : Fmt.Any(message)));
    public static void LogError(object message) => Console.WriteLine("[Error] " + (message is null ? "Null" : Fmt.Any(message)));
}

public enum KeyCode
{
    None, Backspace, Tab, Return, Escape, Space,
    Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
    A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
    UpArrow, DownArrow, RightArrow, LeftArrow,
}

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public struct Touch
{
    public Vector2 position { get; set; }
    public TouchPhase phase { get; set; }
}

/// <summary>Keys and touches set by the host for one frame; the mouse is never pressed.</summary>
public static class Input
{
    public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
    public static bool GetMouseButtonDown(int button) => false;
    public static bool GetMouseButton(int button) => false;
    public static bool GetMouseButtonUp(int button) => false;
    public static Vector3 mousePosition => Vector3.zero;
    public static int touchCount => Engine.touches.Count;
    public static Touch[] touches => Engine.touches.ToArray();
}

/// <summary>One typed value a key, kept in one text file ("type TAB key TAB value" a line), written by Save.</summary>
public static class PlayerPrefs
{
    static readonly Dictionary<string, (string type, object value)> values = new Dictionary<string, (string, object)>();
    static string path = "playerprefs.txt";
    static bool loaded;

    internal static void Load(string file)
    {
        path = file;
        loaded = true;
        values.Clear();
        if (!File.Exists(path)) return;
        foreach (string[] parts in File.ReadAllLines(path).Select(line => line.Split('\t')))
        {
            if (parts.Length != 3) continue;
            string text = Unescape(parts[2]);
            object value = parts[0] == "int" ? int.Parse(text, CultureInfo.InvariantCulture)
                : parts[0] == "float" ? float.Parse(text, CultureInfo.InvariantCulture) : (object)text;
            values[Unescape(parts[1])] = (parts[0], value);
        }
    }

    static T Get<T>(string key, string type, T defaultValue)
    {
        if (!loaded) Load(path);
        return values.TryGetValue(key, out var entry) && entry.type == type ? (T)entry.value : defaultValue;
    }

    static void Set(string key, string type, object value)
    {
        if (!loaded) Load(path);
        values[key] = (type, value);
    }

    public static int GetInt(string key, int defaultValue = 0) => Get(key, "int", defaultValue);
    public static float GetFloat(string key, float defaultValue = 0) => Get(key, "float", defaultValue);
    public static string GetString(string key, string defaultValue = "") => Get(key, "string", defaultValue);
    public static void SetInt(string key, int value) => Set(key, "int", value);
    public static void SetFloat(string key, float value) => Set(key, "float", value);
    public static void SetString(string key, string value) => Set(key, "string", value ?? "");
    public static bool HasKey(string key) { if (!loaded) Load(path); return values.ContainsKey(key); }

    public static void Save()
    {
        if (!loaded) Load(path);
        File.WriteAllLines(path, values.OrderBy(e => e.Key, StringComparer.Ordinal)
            .Select(e => e.Value.type + "\t" + Escape(e.Key) + "\t" + Escape(Fmt.Any(e.Value.value))));
    }

    static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

    static string Unescape(string s) => System.Text.RegularExpressions.Regex.Unescape(s); // undoes Escape
}

public static class Resources
{
    /// <summary>What the host registered under that path, else null.</summary>
    public static Object Load(string path) => Engine.resources.TryGetValue(path, out Object found) ? found : null;
}

public class AsyncOperation
{
    public bool isDone { get; internal set; }
}

public sealed class GUILayoutOption { }

/// <summary>Only meaningful during OnGUI: remembers what is drawn; a button answers the host's click once.</summary>
public static class GUILayout
{
    public static void Label(string text, params GUILayoutOption[] options) { if (Engine.inGui) Host.GuiDrawn.Add(text); }

    public static bool Button(string text, params GUILayoutOption[] options)
    {
        if (!Engine.inGui) return false;
        Host.GuiDrawn.Add("[" + text + "]");
        return Engine.clicks.Remove(text);
    }

    /// <summary>
    /// The height argument is ignored in this stub, unlike Unity, where the option fixes the
    /// element's height.
    /// </summary>
    public static GUILayoutOption Height(float height) => new GUILayoutOption();
}
