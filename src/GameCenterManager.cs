/*
 * Wraps Unity's Social API for leaderboards and achievements. Awake stores the instance in the
 * static me, which DataPool calls through, and starts authentication, whose result is only logged.
 * ReportScore and ReportAchievement turn a level id into a platform id through the two lookup
 * methods. They submit only when running on Android; on other platforms they just record the id.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using PelbeNia;

public class GameCenterManager : MonoBehaviour
{
    private ILeaderboard m_leaderboard;
    public static GameCenterManager me;

    void Awake()
    {
        me = this;
        // authenticate user:
        Social.localUser.Authenticate((bool success) => ProcessAuthentication(success));
    }

    void ProcessAuthentication(bool success)
    {
        if (success)
        {
            Debug.Log("Authenticated, checking achievements");
        }
        else
            Debug.Log("Failed to authenticate");
    }


    public void ViewLeaderboard()
    {
        Social.ShowLeaderboardUI();
    }

    public void ViewAchievements()
    {
  
        Social.ShowAchievementsUI();
    }

    string leaID = string.Empty;
    string achiID = string.Empty;
    /// <summary>
    /// DataPool passes the completion percent cast to long, so 87.6 is reported as 87.
    /// </summary>
    public void ReportScore(int levelId,long score)
    {
        leaID = GetLeaderboardId(levelId);
        if (Application.platform == RuntimePlatform.Android)
        {
            Social.ReportScore(score, leaID, success =>
            {
                Debug.Log(success ? "Reported score to leaderboard successfully" : "Fail to report score");
            });
        }
    }

    /// <summary>
    /// Progress is the same 0 to 100 completion percent, which Social.ReportProgress takes as a
    /// percentage.
    /// </summary>
    public void ReportAchievement(int levelId,double progress)
    {
        achiID = GetAchiId(levelId);
        if (Application.platform == RuntimePlatform.Android)
        {
            Social.ReportProgress(achiID, progress, success =>
            {
                Debug.Log(success ? "Reported score to leaderboard successfully" : "Fail to report score");
            });
        }
    }

    /// <summary>
    /// Levels 1 to 8 have ids. Any other level yields an empty string, which ReportScore still
    /// passes on to Social.
    /// </summary>
    string GetLeaderboardId(int levelId)
    {
        switch(levelId)
        {
            case 1:
                return "com.dodgecatios.level1progress";
            case 2:
                return "com.dodgecatios.level2progress";
            case 3:
                return "com.dodgecatios.level3progress";
            case 4:
                return "com.dodgecatios.level4progress";
            case 5:
                return "com.dodgecatios.level5progress";
            case 6:
                return "com.dodgecatios.level6progress";
            case 7:
                return "com.dodgecatios.level7progress";
            case 8:
                return "com.dodgecatios.level8progress";
            default:
                return "";
        }
    }

    /// <summary>
    /// Uses the same level range as GetLeaderboardId, and outside 1 to 8 the id is empty.
    /// </summary>
    string GetAchiId(int levelId)
    {
        switch (levelId)
        {
            case 1:
                return "com.dodgecatios.passlevel1";
            case 2:
                return "com.dodgecatios.passlevel2";
            case 3:
                return "com.dodgecatios.passlevel3";
            case 4:
                return "com.dodgecatios.passlevel4";
            case 5:
                return "com.dodgecatios.passlevel5";
            case 6:
                return "com.dodgecatios.passlevel6";
            case 7:
                return "com.dodgecatios.passlevel7";
            case 8:
                return "com.dodgecatios.passlevel8";
            default:
                return "";
        }
    }
}
