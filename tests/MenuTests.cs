/*
 * Walks the menus: the clear screen and its lives buttons, leaving for level select, the sound
 * switch, language change, the settings links, the ads and the title fade.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Reaches a panel as a child of Canvas, so the tests can fetch it and switch it on while it is
    /// inactive, as with UI_BuyFail and UI_UnLock.
    /// </summary>
    GameObject Panel(string name) => Find("Canvas").transform.Find(name).gameObject;

    [Fact]
    public void TheClearScreenShowsPercentAndTheButtonForLivesLeft()
    {
        StartLevel1();
        Run("wait 11");
        // The run ends at 99 to 100 percent with lives left, so the clear screen offers Restart
        // and no get-lives button.
        Assert.Equal(Data.CurrentPercent + "%", Find<Text>("Percent").text);
        Assert.InRange(Data.CurrentPercent, 99, 100);
        Assert.NotNull(Find("Btn_Restart"));
        Assert.Null(Find("Btn_GetBall"));
        Run("click UI_Clear Restart", "frames 2");
        Assert.Null(Find("UI_Clear"));
        Assert.True(Find("UI_Playing").activeSelf);
        Assert.Equal(0f, Find("Player").transform.position.z);

        // With one life, the next run spends it. The clear screen then switches to the get-lives
        // button, whose panel shows a countdown that has just started.
        Data.LifeNumber = 1;
        Run("touch 375 700 Began", "wait 11");
        Assert.Equal(0, Data.LifeNumber);
        Assert.NotNull(Find("Btn_GetBall"));
        Assert.Null(Find("Btn_Restart"));
        Run("click UI_Clear OnGetBallClick", "frames 1");
        Assert.True(Find("UI_GetBall").activeSelf);
        Assert.Matches(@"^0(2:5\d|3:00)$", Find<Text>("TimeRemaining").text);

        // Leaving for level select hides the banner, reports the failed mission for level 1,
        // closes the play panels and puts the cat on Item1.
        string printed = Run("click StartUp ToSelectLevel", "frames 2");
        Assert.Contains("[Ads] banner hidden", printed);
        Assert.Contains("[Analytics] TalkingData mission exit failed: 1", printed);
        Assert.True(Find("UI_SelectLevel").activeSelf);
        Assert.Null(Find("UI_Playing"));
        Assert.Null(Find("UI_GetBall"));
        Assert.Equal(Find("Item1").transform.position, Find("cat").transform.position);
    }

    [Fact]
    public void SoundOffSilencesTheMusicAndTheLevelMusic()
    {
        Boot();
        // Sound off sets Data.Volume to 0, mutes the current music and swaps the button. A level
        // started afterwards plays its music at volume 0, and sound on restores volume 1.
        Run("click StartUp OpenSetting", "click UI_Setting OnSoundOnClick");
        Assert.Equal(0, Data.Volume);
        Assert.Equal(0f, Find<SoundManager>("SoundManager").currentBgm.volume);
        Assert.NotNull(Find("BtnSoundOff"));
        Assert.Null(Find("BtnSoundOn"));
        Run("click UI_Setting Close", "key D", "wait 0.5", "touch 375 1000 Began", "touch 375 1000 Ended", "wait 2.5", "touch 375 700 Began");
        Assert.Contains("[Audio] play bgm1 volume 0", Printed);
        Run("click StartUp OpenSetting", "click UI_Setting OnSoundOffClick");
        Assert.Equal(1f, Find<SoundManager>("SoundManager").currentBgm.volume);
    }

    [Fact]
    public void ALanguageChangesEveryLabelAndItsFontAndReopensSettings()
    {
        Boot();
        // Opening the language panel closes settings, and picking a language closes that panel and
        // reopens settings.
        Run("click StartUp OpenSetting", "click UI_Setting OnLanguageClick");
        Assert.Null(Find("UI_Setting"));
        Run("click UI_Language ChangeLanguageUI 1");
        Assert.True(Find("UI_Setting").activeSelf);
        Assert.Null(Find("UI_Language"));
        Text label = Find("Btn_Language").transform.GetChild(0).GetComponent<Text>();
        // Language 1 sets the Chinese label text and ChineseFont. A panel switched on afterwards,
        // UI_BuyFail, shows word 27 in Chinese.
        Assert.Equal("语言", label.text);
        Assert.Equal("ChineseFont", label.font.name);
        Panel("UI_BuyFail").SetActive(true);
        Assert.Equal(Singleton<LanguageMap>.me.GetWord(27).chinese, Find<Text>("UI_BuyFail").text);
        Run("click UI_Setting OnLanguageClick", "click UI_Language ChangeLanguageUI 3");
        Assert.Equal("Idioma", label.text);
        Assert.Equal("EnglishFont", label.font.name);
        LanguageText rate = Find("Btn_Rate").transform.GetChild(0).GetComponent<LanguageText>();
        // A destroyed LanguageText must remove its handler from Data.OnLanguageChanged, which the
        // test checks through the handler targets after the next change.
        Object.Destroy(rate.gameObject);
        Run("click UI_Setting OnLanguageClick", "click UI_Language ChangeLanguageUI 9");
        Assert.DoesNotContain(rate, System.Array.ConvertAll(Data.OnLanguageChanged.GetInvocationList(), handler => handler.Target));
        // A panel switched on after language 9 was chosen shows its button text in that language.
        Panel("UI_UnLock").SetActive(true);
        Assert.Equal("Desbloquear", Find("Btn_Video").transform.GetChild(0).GetComponent<Text>().text);
        // Setting LanguageId directly, without the language panel, is enough for the loading panel
        // to use ChineseFont.
        Data.LanguageId = 1;
        Run("click UI_Setting BuyMaxLife");
        Assert.Equal("ChineseFont", Panel("UI_BuyLoading").GetComponent<Text>().font.name);
    }

    [Fact]
    public void SettingsOpenCreditsBoardsAndTheRateLink()
    {
        Boot();
        Run("click StartUp OpenSetting", "click UI_Setting OnCreditsClick");
        Assert.StartsWith("Developed by", Find<Text>("Credits").text);
        Run("click UI_Credits Close");
        Assert.True(Find("UI_Setting").activeSelf);
        // On the default iPhone platform the rate button opens an App Store link.
        string printed = Run("click UI_Setting OnLeaderboardClick", "click UI_Setting OnAchievementsClick", "click UI_Setting OnRateClick");
        Assert.Contains("[Social] show leaderboards", printed);
        Assert.Contains("[Social] show achievements", printed);
        Assert.Contains("[URL] itms-apps://itunes.apple.com/app/id", printed);
        Run("click UI_Setting Close", "key D", "wait 0.4");
        Assert.Equal(1, Data.currentLevelId);
    }

    [Fact]
    public void BannerInterstitialAndTheAndroidAdBridge()
    {
        Boot();
        string printed = Run("click StartUp ShowBanner", "click StartUp HideBanner", "click StartUp ShowChaping");
        Assert.Contains("[Ads] banner Bannerad shown", printed);
        Assert.Contains("[Ads] banner hidden", printed);
        Assert.Contains("[Ads] interstitial insertad", printed);
        // A rewarded video for life adds 10 lives one frame later (10 becomes 20), while an
        // interstitial adds none.
        Assert.True(LmAd.me.IsCanPlayAd());
        LmAd.me.PlayStimulateVideo(PelbeNia.E_AdType.life);
        Run("frames 1");
        Assert.Equal(20, Data.LifeNumber);
        LmAd.me.PlayInterstitialVideo();
        Run("frames 1");
        Assert.Equal(20, Data.LifeNumber);
        // A second D press before the tap leads to level 2, where a freeplay video lets the run
        // start.
        Run("key D", "wait 0.4", "key D", "wait 0.5", "touch 375 1000 Began", "touch 375 1000 Ended", "frames 2");
        LmAd.me.PlayStimulateVideo(PelbeNia.E_AdType.freeplay);
        Run("wait 3");
        Assert.NotNull(Find("Player"));
        Assert.Equal(2, Data.currentLevelId);
        // The on-screen GUI button calls the Android bridge, which prints the rewarded-video call.
        Assert.Contains("[Android] playStimulateVideo(False, test)", Run("gui 激励视频", "frames 1"));
    }

    [Fact]
    public void TheTitleFadesInAndOutAndHides()
    {
        Boot();
        Image image = Find<Image>("Title");
        image.color = new Color(1, 1, 1, 0);
        // Starting from alpha 0, Show reaches full alpha within 0.8 seconds. Close is midway at
        // 0.5 seconds, and by 1 second Title and White are both gone.
        Run("click Title Show", "wait 0.8");
        Assert.Equal(1f, image.color.a);
        Run("click Title Close", "wait 0.5");
        Assert.InRange(image.color.a, 0.01f, 0.99f);
        Run("wait 0.5");
        Assert.Null(Find("Title"));
        Assert.Null(Find("White"));
    }
}
