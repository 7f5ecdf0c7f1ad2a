/*
 * Drives the level-select scene with scripted input and checks the resulting game state, UI
 * objects and printed log lines. Each test starts the scene and feeds Run commands: keys, touches,
 * clicks, network toggles and waits. It then inspects Data, the objects it finds and the log text
 * that Run returns. Waits follow input steps so that moves and transitions finish before the
 * asserts run.
 */
using UnityEngine;
using Xunit;

public class SelectTests : GameTest
{
    [Fact]
    public void StartShowsTutorialTextsStarsAndTheSelectScreen()
    {
        // Stored before the first frames run, this one star key is why the star count reads 1
        // below.
        PlayerPrefs.SetInt("level1_star2", 1);
        Run("frames 3");
        string printed = Printed;
        Assert.True(Find("UI_Tutorial").activeSelf);
        Assert.Equal("Hold", Find<UnityEngine.UI.Text>("UI_Tutorial").text);
        Assert.Equal(1, Data.StarNumber);
        Assert.True(Pref3.HasKey("BGMID9") && Pref3.HasKey("BGMID10"));
        Assert.Contains("[Analytics] TalkingData session started", printed);
        Assert.Contains("[Ads] SDK started", printed);
        Assert.Contains("[Social] sign in: success", printed);
        Assert.True(Find("UI_SelectLevel").activeSelf);
        // The cat starts on Item0, which matches level 0 as the first selection.
        Assert.Equal(Find("Item0").transform.position, Find("cat").transform.position);
    }

    [Fact]
    public void KeysAndSwipesStepTheLevelAndTheCatFollows()
    {
        Boot();
        // Key D advances one level, here from 0 to 1. The cat moves onto Item1, and only Level1
        // stays shown.
        Run("key D", "wait 0.4");
        Assert.Equal(1, Data.currentLevelId);
        Assert.Equal(Find("Item1").transform.position, Find("cat").transform.position);
        Assert.True(Find("Level1").activeSelf);
        Assert.False(Find("Levels").transform.GetChild(0).gameObject.activeSelf);
        Run("click UI_SelectLevel OnEnter");
        Assert.True(Find("Level1").activeSelf);
        Run("wait 2.5");
        // After 2.5 seconds the guide of the shown level is fully opaque.
        Assert.Equal(1f, Find("Level1").transform.Find("Guide").GetComponent<CanvasGroup>().alpha);
        Run("touch 600 1000 Began", "touch 400 1000 Moved", "wait 0.4");
        Assert.Equal(2, Data.currentLevelId);
        Run("touch 400 1000 Began", "touch 600 1000 Moved", "wait 0.4");
        Assert.Equal(1, Data.currentLevelId);
    }

    [Fact]
    public void NoStepPastTheEndsOrWhileAPanelIsOpen()
    {
        Boot();
        // Key A at level 0 leaves the level at 0.
        Run("key A", "wait 0.4");
        Assert.Equal(0, Data.currentLevelId);
        // Twelve steps from level 0 would reach 12, but stepping stops at the last level, 10.
        for (int i = 0; i < 12; i++)
        {
            Run("key D", "wait 0.4");
        }
        Assert.Equal(10, Data.currentLevelId);
        // Key A is ignored while settings is open. After closing settings, the same key steps from
        // 10 to 9.
        Run("click StartUp OpenSetting", "key A", "wait 0.4");
        Assert.Equal(10, Data.currentLevelId);
        Run("click UI_Setting Close", "key A", "wait 0.4");
        Assert.Equal(9, Data.currentLevelId);
    }

    [Fact]
    public void TapOnAnUnlockedLevelEntersIt()
    {
        Boot();
        // Run returns the log printed during its commands, which here shows the entry animation
        // and the banner.
        string printed = Run("key D", "wait 0.5", "touch 375 1000 Began", "touch 375 1000 Ended", "wait 3");
        Assert.Contains("[Anim] Scale trigger in", printed);
        Assert.Contains("[Ads] banner Bannerad shown", printed);
        Assert.NotNull(Find("Player"));
        Assert.True(Find("UI_Playing").activeSelf);
        Assert.True(Find("UI_Tutorial").activeSelf);
        Assert.Null(Find("UI_SelectLevel"));
        Run("wait 0.5");
        // The player sits at the origin until the first tap. That tap at y 700 removes the
        // tutorial, starts bgm1 and moves the player past z 10.
        Assert.Equal(Vector3.zero, Find("Player").transform.position);
        printed = Run("touch 375 700 Began", "wait 0.5");
        Assert.Null(Find("UI_Tutorial"));
        Assert.Contains("[Audio] play bgm1 volume 1", printed);
        Assert.True(Find("Player").transform.position.z > 10);
    }

    [Fact]
    public void TapsInTheLowerScreenOrOnLevelZeroDoNotEnter()
    {
        Boot();
        // A tap on level 0 does not enter it. On level 1, a tap at y 300 does not enter either, so
        // no Player exists.
        Run("touch 375 1000 Began", "touch 375 1000 Ended", "wait 3");
        Run("key D", "wait 0.5", "touch 375 300 Began", "touch 375 300 Ended", "wait 3");
        Assert.NotNull(Find("cat"));
        Assert.Null(Find("Player"));
    }

    [Fact]
    public void ALockedLevelOpensTheUnlockPanelUntilClosed()
    {
        Boot();
        // Level 2 is locked: the panel asks for 2 stars against 0 held. After the panel is closed,
        // stepping works again.
        Run("key D", "wait 0.4", "key D", "wait 0.5", "touch 375 1000 Began", "touch 375 1000 Ended", "frames 2");
        Assert.True(Find("UI_UnLock").activeSelf);
        Assert.Equal("Collect 2 Stars to Unlock", Find<UnityEngine.UI.Text>("NeedStar").text);
        Assert.Equal("0 / 2", Find<UnityEngine.UI.Text>("StarNumber").text);
        Run("click UI_UnLock Close", "key D", "wait 0.4");
        Assert.Equal(2, Data.currentLevelId);
        Run("wait 0.3", "key D", "wait 0.4");
        Assert.Equal(3, Data.currentLevelId);
    }

    [Fact]
    public void TheUnlockVideoEntersTheLevelOnlineOnly()
    {
        Boot();
        Run("key D", "wait 0.4", "key D", "wait 0.5", "touch 375 1000 Began", "touch 375 1000 Ended", "frames 2");
        // Offline, the video button keeps the panel open and shows no loading panel. Online, it
        // plays the video, enters level 2 and sets lives to 10.
        Run("net off", "click UI_UnLock AdUnlock");
        Assert.True(Find("UI_UnLock").activeSelf);
        Assert.Null(Find("UI_BuyLoading"));
        string printed = Run("net on", "click UI_UnLock AdUnlock", "wait 3");
        Assert.Contains("[Ads] rewarded video videoad", printed);
        Assert.Null(Find("UI_UnLock"));
        Assert.NotNull(Find("Player"));
        Assert.Equal(2, Data.currentLevelId);
        Assert.Equal(10, Data.LifeNumber);
    }
}
