/*
 * Checks the Data store that holds progress: the best percent per level and its social reports,
 * lives and their refill stamp, stars and level locks, values read back after a restart, the play
 * counter and the LanguageMap word table.
 */
using System;
using UnityEngine;
using Xunit;

public class DataTests : GameTest
{
    [Fact]
    public void ANewBestPercentIsKeptAndReportedOnAndroid()
    {
        Application.platform = RuntimePlatform.Android;
        StartLevel1();
        Run("wait 11");
        float best = Data.CurrentPercent;
        // The score report carries the whole number 99, while the progress report carries the
        // exact best percent, so the two lines come from different values.
        Assert.Contains("[Social] report score 99 to com.dodgecatios.level1progress", Printed);
        Assert.Contains("[Social] report progress " + (double)best + " to com.dodgecatios.passlevel1", Printed);
        Assert.Equal(best, Data.GetLevelPercent(1));
        Assert.Contains("\"LevelPercent1\":99,", Data.ToString());
        Run("click UI_Clear Restart", "frames 3");
        Assert.Equal(0f, Data.CurrentPercent);
        Assert.Equal(best, Data.GetLevelPercent(1));
        // 150 is clamped to 100, and the clamped value also becomes the new best for level 1.
        Data.CurrentPercent = 150;
        Assert.Equal(100f, Data.CurrentPercent);
        Assert.Equal(100f, Data.GetLevelPercent(1));
        // Splitting on the report text leaves one piece per report after the first, so exactly one
        // piece starting with " 100" means the clamped best was reported once.
        Assert.Single(Printed.Split("report score").AsSpan(1).ToArray(), s => s.StartsWith(" 100"));
        Application.platform = RuntimePlatform.IPhonePlayer;
        Data.currentLevelId = 2;
        Data.CurrentPercent = 30;
        Assert.DoesNotContain("level2progress", Printed);
    }

    [Fact]
    public void LivesNeverGoBelowZeroAndZeroStampsTheRefillClock()
    {
        // A fresh store holds 10 lives and a refill stamp of DateTime.MinValue, and only reaching
        // zero sets the stamp, even when a negative value is clamped to zero.
        Assert.Equal(10, Data.LifeNumber);
        Assert.Equal(DateTime.MinValue, Data.LastClearBall);
        Data.LifeNumber = 3;
        Assert.Equal(DateTime.MinValue, Data.LastClearBall);
        Data.LifeNumber = -5;
        Assert.Equal(0, Data.LifeNumber);
        Assert.InRange(Data.LastClearBall, DateTime.Now.AddSeconds(-2), DateTime.Now.AddSeconds(1));
    }

    [Fact]
    public void StarsCountOnlySavedOnesAndUnlockLevels()
    {
        Data.SetStar(0, 1, true);
        Assert.Equal(1, Data.StarNumber);
        Assert.True(Data.IsLevelLocked(2));
        Assert.False(Data.IsLevelLocked(1));
        PlayerPrefs.SetInt("level3_star2", 2);
        PlayerPrefs.SetInt("level3_star4", 1);
        Data.SetStar(10, 3, true);
        Assert.True(Data.GetStar(3, 2));
        Assert.Equal(2, Data.StarNumber);
        Assert.False(Data.IsLevelLocked(2));
        // The expected results show level 2 locked at one star and open at two, while two stars
        // still leave level 3 locked.
        Assert.True(Data.IsLevelLocked(3));
        Data.SetStar(10, 3, false);
        Assert.Equal(1, Data.StarNumber);
        Assert.Throws<IndexOutOfRangeException>(() => Data.IsLevelLocked(11));
    }

    [Fact]
    public void ProgressSurvivesARestart()
    {
        Boot();
        Data.SetStar(1, 1, true);
        Data.LifeNumber = 4;
        Data.IsMaxLife = true;
        int bgm = Data.GetBGMID(9);
        PlayerPrefs.Save();
        // The test saves, restarts the scenes from the same prefs file and boots again, so every
        // assert below checks a value that was read back from storage.
        Scenes.Start(prefs);
        Boot();
        Assert.Equal(1, Data.StarNumber);
        Assert.Equal(4, Data.LifeNumber);
        Assert.True(Data.IsMaxLife);
        Assert.Equal(bgm, Data.GetBGMID(9));
        Assert.InRange(bgm, 1, 7);
        Assert.Equal(1, Data.GetBGMID(3));
        Assert.Contains("\"IsMaxLife\":1,\"LifeNumber\":4,", Data.ToString());
        Assert.Contains("\"level1_star1\":1,", Data.ToString());
    }

    [Fact]
    public void ThePlayCounterReturnsToZeroWithinFourPlays()
    {
        for (int play = 1; play <= 2; play++)
        {
            Data.GameCount();
            Assert.Equal(play, PlayerPrefs.GetInt("gamecount"));
        }
        // The third play leaves the counter at 3 or wraps it to 0. At 3, a fourth play must wrap
        // it, so the counter returns to zero within four plays.
        Data.GameCount();
        if (PlayerPrefs.GetInt("gamecount") == 3)
        {
            Data.GameCount();
        }
        Assert.Equal(0, PlayerPrefs.GetInt("gamecount"));
    }

    [Fact]
    public void LanguageMapIdsAndLanguages()
    {
        LanguageMap map = new LanguageMap();
        // Before Init the map holds no words, and id 32 has none even after Init. A second Init
        // throws ArgumentException instead of loading again.
        Assert.Null(map.GetWord(1));
        map.Init();
        Assert.Equal("Level 6", map.GetWord(29).english);
        Assert.Equal("Level 10", map.GetWord(44).english);
        Assert.Equal("Language", map.GetWord(6).english);
        Assert.Equal("Niveau 1", map.GetWord(1).Faguo);
        Assert.Null(map.GetWord(32));
        Assert.Throws<ArgumentException>(() => map.Init());
    }
}
