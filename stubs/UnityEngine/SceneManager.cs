// Plain stand-in of the Unity engine (not Unity): SceneManager (a load takes effect at the next frame).
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    /// <summary>Takes effect at the next frame.</summary>
    public static AsyncOperation LoadSceneAsync(string sceneName)
    {
        if (Engine.scenes.ContainsKey(sceneName)) Engine.pendingScene = sceneName;
        else System.Console.WriteLine("[Error] scene " + sceneName + " is not registered");
        return new AsyncOperation();
    }
}
