using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test: fresh game statics, fresh PlayerPrefs, a fresh engine with the example's scenes and
/// the boot scene loaded; what the stand-ins print is captured.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    protected readonly string prefs = Path.GetTempFileName();

    protected GameTest()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Fresh<DataPool>();
        Fresh<LanguageMap>();
        Console.SetOut(output);
        Scenes.Start(prefs);
    }

    static void Fresh<T>() where T : new()
    {
        typeof(Singleton<T>).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new T());
    }

    protected static DataPool Data => Singleton<DataPool>.me;

    /// <summary>
    /// Everything printed since the engine started.
    /// </summary>
    protected string Printed => output.ToString();

    /// <summary>
    /// Runs the example's commands; returns what was printed while they ran.
    /// </summary>
    protected string Run(params string[] commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (string command in commands)
        {
            Program.Run(command);
        }
        return output.ToString().Substring(start);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    /// <summary>
    /// Boots to the select screen.
    /// </summary>
    protected void Boot() => Run("frames 3");

    /// <summary>
    /// Boots, enters level 1 from the select screen and presses: the runner starts from z 0.
    /// </summary>
    protected void StartLevel1()
    {
        Boot();
        Run("key D", "wait 0.5", "touch 375 1000 Began", "touch 375 1000 Ended", "wait 2.5", "touch 375 700 Began");
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }
}
