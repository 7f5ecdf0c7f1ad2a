/*
 * Holds game settings and progress as a singleton whose properties read and write straight through
 * PlayerPrefs or Pref3, each with a default for missing keys. Several setters have side effects.
 * Volume and LanguageId notify listeners, and LifeNumber clamps and records when lives run out.
 * CurrentPercent clamps, reports to GameCenterManager and keeps the best value. Star flags are
 * saved per level and index, and SetStar recounts StarNumber, which IsLevelLocked checks against
 * LockStars. ToString writes selected stored keys out as JSON text.
 */
using System;
using UnityEngine;
using PelbeNia;

public class DataPool : Singleton<DataPool>
{
    /// <summary>
    /// Indexed by level: a level opens once StarNumber reaches its entry, so level 4 needs 6 stars.
    /// Its 11 entries cover levels 0 to 10, matching the default MaxLevelNumber.
    /// </summary>
    public int[] LockStars = { 0, 0, 2, 4, 6, 8, 10,12,14,16,18 };//需要多少个star才能解锁
    public int AutoLifeSecond = 180;//自动回复生命间隔
    public int AutoLifeNumber = 10;//自动回复生命数量
    /// <summary>
    /// Highest level index. The loops here run from 0 through this value inclusive, so the default
    /// covers 11 levels.
    /// </summary>
    public int MaxLevelNumber = 10;
    public int EveryLevelHasStarNumber = 3;
    /// <summary>
    /// Key suffix for CurrentPercent's saved best, and the level id that ReportLeaderBoard sends to
    /// GameCenterManager.
    /// </summary>
    public int currentLevelId;
    public int DieCount;

    /// <summary>
    /// Stored in PlayerPrefs with default 1 when never set. The setter saves first and then raises
    /// OnVolumeChange, so listeners read the new value.
    /// </summary>
    public int Volume
    {
        get
        {
            return PlayerPrefs.GetInt("Volume", 1);
        }
        set
        {
            PlayerPrefs.SetInt("Volume", value);
            OnVolumeChange();
        }
    }

    public event Action OnVolumeChange;//增加全局声音改变事件

    /// <summary>
    /// Defaults to 2 when unset. Like Volume, the setter saves before invoking OnLanguageChanged.
    /// </summary>
    public int LanguageId
    {
        get
        {
            return PlayerPrefs.GetInt("language", 2);
        }
        set
        {
            PlayerPrefs.SetInt("language", value);
            OnLanguageChanged();
        }
    }
    public Action OnLanguageChanged;

    /// <summary>
    /// 是否购买了最大生命值
    /// </summary>
    public bool IsMaxLife
    {
        get
        {
            return Pref3.GetBool("IsBuyMaxLife", false);
        }
        set
        {
            Pref3.SetBool("IsBuyMaxLife", value);
        }
    }

    int TempDefaultLanguageId;//默认语言
    /// <summary>
    /// 剩余生命值
    /// </summary>
    int tempLifeNumber;
    /// <summary>
    /// Returns 10 when the key was never written. The setter clamps values below zero to 0, so
    /// setting 2 - 5 = -3 stores 0. Any write of 0 also stamps LastClearBall with the current time.
    /// </summary>
    public int LifeNumber
    {
        get
        {
            return PlayerPrefs.GetInt("LifeNumber", 10);
        }
        set
        {
            tempLifeNumber = value;
            if (tempLifeNumber < 0)
            {
                tempLifeNumber = 0;
            }
            if (tempLifeNumber == 0)//如果计时结束  记录当前时间
            {
                LastClearBall = DateTime.Now;
            }
            PlayerPrefs.SetInt("LifeNumber", tempLifeNumber);
        }
    }

    /// <summary>
    /// Best saved completion for a level, or 0 if it has never been recorded.
    /// </summary>
    public float GetLevelPercent(int levelId)
    {
        return PlayerPrefs.GetFloat("LevelPercent" + levelId.ToString(), 0);
    }

    public void ReportLeaderBoard()
    {
        // Reports only when the new percent beats the saved best; the CurrentPercent setter
        // calls it before it saves the new best.
        if (GetLevelPercent(currentLevelId) < currentPercent)
        {
            GameCenterManager.me.ReportScore(currentLevelId, (long)currentPercent);
            GameCenterManager.me.ReportAchievement(currentLevelId, currentPercent);
        }
    }

    /// <summary>
    /// Completion for the current run, kept only in memory. Only the best value is persisted, under
    /// LevelPercent plus the level id.
    /// </summary>
    private float currentPercent;

    /// <summary>
    /// 完成度
    /// </summary>
    public float CurrentPercent
    {
        get
        {
            return currentPercent;
        }
        // Values above 100 are cut to 100 before reporting and saving, so 130 becomes 100. The
        // saved best only rises: with 60 stored, setting 45 leaves 60 in place.
        set
        {
            currentPercent = value;
            if (currentPercent > 100)
            {
                currentPercent = 100;
            }
            ReportLeaderBoard();
            if (PlayerPrefs.GetFloat("LevelPercent" + currentLevelId.ToString(), 0) < currentPercent)
            {
                PlayerPrefs.SetFloat("LevelPercent" + currentLevelId.ToString(), currentPercent);
            }
        }
    }

    /// <summary>
    /// 金币
    /// </summary>
    public int Coin
    {
        get
        {
            return PlayerPrefs.GetInt("coin", 0);
        }
        set
        {
            PlayerPrefs.SetInt("coin", value);
            
        }
    }

 

    /// <summary>
    /// 分数
    /// </summary>
    public int Top
    {
        get
        {
            return PlayerPrefs.GetInt("top", 0);
        }
        set
        {

            PlayerPrefs.SetInt("top", value);
        }
    }

    int tempI;

    /// <summary>
    /// 返回对应关卡的背景音乐编号
    /// </summary>
    /// <param name="levelID"></param>
    /// <returns></returns>
    public int GetBGMID(int levelID)
    {
        // Falls back to track 1 when no id was stored for the level.
        return Pref3.GetInt(string.Format("BGMID{0}", levelID.ToString()), 1);
    }
    /// <summary>
    /// 设置8关以后的背景音乐编号
    /// </summary>
    public void SetAfter8LevelBGMID()
    {
        // Covers levels 9 to MaxLevelNumber, which is 9 and 10 with the defaults. Levels up to 8
        // use their own id as the track in Move.Begin.
        for (int i = 9; i <= MaxLevelNumber; i++)
        {
            int id = GUtil.Range(1, 8);
            string key = string.Format("BGMID{0}", i.ToString());
            // Only missing keys get a random track, so a level keeps the same music on every later
            // call.
            if (!Pref3.HasKey(key))
            {
                Pref3.SetInt(key, id);
            }
        }
    }

    public DateTime LastClearBall
    {
        get
        {
            // An empty string means never recorded and maps to DateTime.MinValue. Otherwise the
            // text written by the setter's DateTime.ToString is parsed back with DateTime.Parse.
            string lastClearBallTime = PlayerPrefs.GetString("LastClearBall", "");
            if (lastClearBallTime == "")
            {
                return DateTime.MinValue;
            }
            return DateTime.Parse(lastClearBallTime);
        }
        set
        {
            PlayerPrefs.SetString("LastClearBall", value.ToString());
        }
    }

    public bool GetStar(int level, int idx)
    {
        // Any nonzero stored value counts as earned, and a missing key reads 0.
        if (PlayerPrefs.GetInt("level" + level + "_star" + idx, 0) == 0)
        {
            tempHasStar = false;
        }else
        {
            tempHasStar = true;
        }
        return tempHasStar;
    }

    bool tempHasStar;
    int tempIntHasStar;

    public void SetStar(int level, int idx,bool has)
    {
        if (has)
        {
            tempIntHasStar = 1;
        }
        else
        {
            tempIntHasStar = 0;
        }
        // Stars are stored as 1 or 0, and UpdateStarNumber counts only the value 1.
        PlayerPrefs.SetInt("level" + level + "_star" + idx,has?1:0);
        // Recounting keeps the cached StarNumber in step, so IsLevelLocked sees the change at
        // once.
        me.UpdateStarNumber();
    }

    /// <summary>
    /// Cached total, 0 until UpdateStarNumber first runs. In that state only levels whose LockStars
    /// entry is 0, indices 0 and 1, are open.
    /// </summary>
    public int StarNumber = 0;//数量的星星

    public void UpdateStarNumber()
    {
        StarNumber = 0;
        // With the defaults this scans 11 levels by 3 stars, 33 keys, counting only values exactly
        // 1.
        for (int i = 0; i <= MaxLevelNumber; i++)
        {
            for (int j = 1; j <= EveryLevelHasStarNumber; j++)
            {
                tempIntHasStar = PlayerPrefs.GetInt("level" + i + "_star" + j, 0);
                if (tempIntHasStar == 1)
                {
                    StarNumber++;
                }
            }
        }
    }

    public bool IsLevelLocked(int levelIndex)
    {
        // levelIndex must lie within LockStars, 0 to 10, or the array access throws. Example: with
        // 5 stars, index 3 needs 4 and is open, while index 4 needs 6 and is locked.
        return StarNumber < LockStars[levelIndex];
    }

    public string ToString()
    {
        // Builds a JSON object with an int section and a string section. The raw keys are read
        // directly from PlayerPrefs rather than through the properties.
        string jsonStr = "{\"int\":{";
        jsonStr += "\"IsMaxLife\":";
        jsonStr += PlayerPrefs.GetInt("IsBuyMaxLife", 0);
        jsonStr += ",";
        jsonStr += "\"LifeNumber\":";
        jsonStr += PlayerPrefs.GetInt("LifeNumber", 10);
        jsonStr += ",";
        jsonStr += "\"coin\":";
        jsonStr += PlayerPrefs.GetInt("coin", 0);
        jsonStr += ",";
        for (int i = 0; i <= MaxLevelNumber; i++)
        {
            for (int j = 1; j <= EveryLevelHasStarNumber; j++)
            {
                jsonStr += "\"level" + i + "_star" + j + "\":";
                jsonStr += PlayerPrefs.GetInt("level" + i + "_star" + j, 0);
                jsonStr += ",";
            }
        }
        // Percents are cast to int, so 87.9 is written as 87.
        for (int i = 0; i <= MaxLevelNumber; i++)
        {
            jsonStr += "\"LevelPercent" + i + "\":";
            jsonStr += ((int)PlayerPrefs.GetFloat("LevelPercent" + i));
            jsonStr += ",";
        }
        // top is the last int entry and has no trailing comma, which keeps the int section valid
        // JSON.
        jsonStr += "\"top\":";
        jsonStr += PlayerPrefs.GetInt("top", 0);
        jsonStr += "}";
        jsonStr += ",";
        jsonStr += "\"string\":{";
        jsonStr += "\"LastClearBall\":";
        jsonStr += "\"" + PlayerPrefs.GetString("LastClearBall", "") + "\"";
        jsonStr += "}";
        jsonStr += "}";
        return jsonStr;
    }
    public void FromString(string str)
    {

    }

    int tmpCount;//统计次数  为了在恰当时机 弹出广告

    /// <summary>
    /// 游戏加1
    /// </summary>
    public void GameCount()
    {
        // A missing key reads 0. The counter normally cycles 1, 2, 3 and then resets. At 3 a coin
        // flip either resets it to 0 or keeps 3, and reaching 4 always resets it.
        tmpCount = PlayerPrefs.GetInt("gamecount");
        tmpCount++;
        switch (tmpCount)
        {
            case 3:
                if (UnityEngine.Random.value > 0.5f)
                {
                    PlayerPrefs.SetInt("gamecount", 0);
                }
                else
                {
                    PlayerPrefs.SetInt("gamecount", tmpCount);
                }
                break;
            case 4:
                PlayerPrefs.SetInt("gamecount", 0);
                break;
            default:
                PlayerPrefs.SetInt("gamecount", tmpCount);
                break;
        }
    }

    //save LifeNumber last modify local timeStamp
    //存下LifeNumber变化时的时间戳

    public long LastSavedTime{
        get{
            return Pref3.GetLong("LastSavedTime",0L);
        }
        set{
            Pref3.SetLong("LastSavedTime",value);
        }
    }

    //this count will be increment when buy MaxLifeNumber is confirmed.
    // 当购买最大生命值确认购买的计数器
    public int BuyMaxNum{
        get{
            return Pref3.GetInt("BuyMaxNum",0);
        }
        set{
            Pref3.SetInt("BuyMaxNum",value);
        }
    }
}
