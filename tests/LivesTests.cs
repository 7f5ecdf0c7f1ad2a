/*
 * Checks what happens when lives run out: the get-lives panel and its countdown, the rewarded
 * video, the automatic refill after Data.AutoLifeSecond, and the lives purchase, which fails
 * unless the store is told to pay the next one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LivesTests : GameTest
{
    /// <summary>
    /// Boots, then opens level 1 with the D key and a tap at (375, 1000), and lets 3 more seconds
    /// pass.
    /// </summary>
    void EnterLevel1()
    {
        Boot();
        Run("key D", "wait 0.5", "touch 375 1000 Began", "touch 375 1000 Ended", "wait 3");
    }

    [Fact]
    public void WithNoLivesTheGetLivesPanelCountsDownAndTheVideoGivesTen()
    {
        Data.LifeNumber = 0;
        EnterLevel1();
        Assert.True(Find("UI_GetBall").activeSelf);
        Assert.Null(Find("UI_Playing"));
        // With no lives a touch starts nothing: no music plays, the runner stays at the origin and
        // no star is taken.
        Assert.DoesNotContain("play bgm", Run("touch 375 700 Began", "wait 0.5"));
        Assert.Equal(Vector3.zero, Find("Player").transform.position);
        Assert.Equal(0, Data.StarNumber);
        // Zeroing the lives above stamped the refill clock about 3.5 seconds earlier, so the
        // countdown reads 03:00 or a few seconds less.
        Assert.Matches(@"^0(2:5\d|3:00)$", Find<Text>("TimeRemaining").text);
        string before = Find<Text>("LifeTime").text;
        Run("wait 1.1");
        Assert.NotEqual(before, Find<Text>("LifeTime").text);
        Assert.Null(Find("Btn_Restart"));
        // The rewarded video grants 10 lives, which replaces the countdown with the Restart
        // button.
        string printed = Run("click UI_GetBall VideoAd", "frames 1");
        Assert.Contains("[Ads] rewarded video videoad", printed);
        Assert.Equal(10, Data.LifeNumber);
        Assert.NotNull(Find("Btn_Restart"));
        Assert.Null(Find("TimeRemaining"));
        Run("click UI_GetBall Restart", "frames 2");
        Assert.Null(Find("UI_GetBall"));
        Assert.True(Find("UI_Playing").activeSelf);
    }

    [Fact]
    public void LivesRefillAutoLifeSecondAfterTheLastWentAtLevelStartAndInThePanel()
    {
        Data.LifeNumber = 0;
        // A stamp older than AutoLifeSecond means a refill is due, so entering the level tops the
        // lives up to AutoLifeNumber and play begins.
        Data.LastClearBall = DateTime.Now.AddSeconds(-Data.AutoLifeSecond - 1);
        EnterLevel1();
        Assert.Equal(Data.AutoLifeNumber, Data.LifeNumber);
        Assert.True(Find("UI_Playing").activeSelf);

        Data.LifeNumber = 0;
        Find("Canvas").transform.Find("UI_GetBall").gameObject.SetActive(true);
        Run("frames 1");
        Assert.NotNull(Find("TimeRemaining"));
        // With the panel already open, moving the stamp back refills the lives within one frame
        // and brings up Restart.
        Data.LastClearBall = DateTime.Now.AddSeconds(-Data.AutoLifeSecond - 1);
        Run("frames 1");
        Assert.Equal(Data.AutoLifeNumber, Data.LifeNumber);
        Assert.NotNull(Find("Btn_Restart"));
    }

    [Fact]
    public void ThePurchaseFailsAsNotPaidFromSettingsAndThePanel()
    {
        Boot();
        string printed = Run("click StartUp OpenSetting", "click UI_Setting BuyMaxLife", "frames 1");
        Assert.Contains("[Store] purchase Infinite_Lives_Ads_Removal: not paid", printed);
        Assert.True(Find("UI_BuyFail").activeSelf);
        Assert.Null(Find("UI_BuyLoading"));
        Assert.False(Data.IsMaxLife);
        Run("click StartUp HideUI_BuyFail");
        Find("Canvas").transform.Find("UI_GetBall").gameObject.SetActive(true);
        // With the network off the button makes no store request. Only the second click prints a
        // [Store] line, so the split yields two pieces.
        printed = Run("net off", "click UI_GetBall BuyMaxBall", "net on", "click UI_GetBall BuyMaxBall");
        Assert.Equal(2, printed.Split("[Store]").Length);
        Assert.True(Find("UI_BuyFail").activeSelf);
    }

    [Fact]
    public void APaidPurchaseGivesMaxLivesAndNoAds()
    {
        Boot();
        // Only the next purchase is paid, so the last BuyMaxLife click reports not paid again.
        EasyMobile.InAppPurchasing.PayNextPurchaseForTest();
        Run("click StartUp OpenSetting", "click UI_Setting BuyMaxLife");
        Assert.True(Data.IsMaxLife);
        Assert.True(Find("UI_BuyDone").activeSelf);
        Assert.Null(Find("Btn_Max"));
        Assert.Contains("\"IsMaxLife\":1", Data.ToString());
        string printed = Run("click StartUp ShowBanner", "click StartUp ShowChaping", "click StartUp ShowVideoForTenLife");
        // Max lives also turn off the banner, interstitial and rewarded-video ads.
        Assert.DoesNotContain("[Ads]", printed);
        Run("click StartUp HideUI_BuyDone");
        Assert.Contains(": not paid", Run("click UI_Setting BuyMaxLife"));
    }
}
