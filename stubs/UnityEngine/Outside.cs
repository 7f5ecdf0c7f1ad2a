// Plain stand-in of the Unity engine (not Unity): outside services - Social sign-in, WWW, the Android ad SDK bridge.
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine.SocialPlatforms;

namespace UnityEngine;

/// <summary>A sign-in service stand-in: everything succeeds and prints.</summary>
public static class Social
{
    sealed class LocalUser : ILocalUser
    {
        public void Authenticate(Action<bool> callback)
        {
            Console.WriteLine("[Social] sign in: success");
            callback?.Invoke(true);
        }
    }

    public static ILocalUser localUser { get; } = new LocalUser();

    public static void ShowLeaderboardUI() => Console.WriteLine("[Social] show leaderboards");
    public static void ShowAchievementsUI() => Console.WriteLine("[Social] show achievements");

    public static void ReportScore(long score, string board, Action<bool> callback)
    {
        Console.WriteLine("[Social] report score " + Fmt.Any(score) + " to " + board);
        callback?.Invoke(true);
    }

    public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
    {
        Console.WriteLine("[Social] report progress " + Fmt.Any(progress) + " to " + achievementID);
        callback?.Invoke(true);
    }
}

/// <summary>A real HTTP GET in the background (10 s timeout).</summary>
public class WWW
{
    static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
    volatile bool done;
    string body = "", failure;

    public WWW(string url)
    {
        Task.Run(async () =>
        {
            try
            {
                using (HttpResponseMessage response = await client.GetAsync(url))
                {
                    body = await response.Content.ReadAsStringAsync();
                    if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e) { failure = e.Message; }
            finally { done = true; }
        });
    }

    public bool isDone => done;
    public string error => done ? failure : null;
    public string text => done ? body : "";
}

/// <summary>
/// Stands for the Android ad SDK: calls print; isCanPlay answers true; playing a video sends
/// onPlayFinish and then onVideoDetailClose to the object named in the call at the next frame, as
/// the SDK's callbacks reach the game.
/// </summary>
public class AndroidJavaObject
{
    internal AndroidJavaObject() { }

    public T GetStatic<T>(string fieldName)
    {
        if (fieldName == "currentActivity" && typeof(T).IsAssignableFrom(typeof(AndroidJavaObject)))
            return (T)(object)new AndroidJavaObject();
        return default(T);
    }

    public void Call(string methodName, params object[] args)
    {
        Print(methodName, args);
        if ((methodName == "playStimulateVideo" || methodName == "playInterstitialVideo") && args != null && args.Length >= 2 && args[1] is string target)
        {
            Engine.sdkMessages.Add(() =>
            {
                GameObject go = GameObject.Find(target);
                if (go is null) return;
                go.SendMessage("onPlayFinish", SendMessageOptions.DontRequireReceiver);
                go.SendMessage("onVideoDetailClose", SendMessageOptions.DontRequireReceiver);
            });
        }
    }

    public T Call<T>(string methodName, params object[] args)
    {
        Print(methodName, args);
        if (methodName == "isCanPlay" && typeof(T) == typeof(bool)) return (T)(object)true;
        return default(T);
    }

    static void Print(string methodName, object[] args) =>
        Console.WriteLine("[Android] " + methodName + "(" + string.Join(", ", (args ?? new object[0]).Select(Fmt.Any)) + ")");
}

public class AndroidJavaClass : AndroidJavaObject
{
    public AndroidJavaClass(string className) { }
}
