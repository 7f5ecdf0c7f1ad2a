// The host's part: the scenes are not written, so the objects that they hold are built here in
// code, plainly, with the fields that the game's scripts read. No game logic lives here.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// One language id per level panel, indexed by level 0 to 10 in SelectScreen; each becomes the
    /// LanguageText id of that panel's Name label.
    /// </summary>
    static readonly int[] levelNameIds = { 21, 1, 2, 3, 4, 5, 29, 30, 42, 43, 44 };

    /// <summary>
    /// A fresh engine with the game's scenes and placeholders registered, and the boot scene loaded.
    /// </summary>
    public static void Start(string prefsPath)
    {
        // Called before anything is registered, so each Start begins from a reset host with the
        // given prefs path.
        Host.Reset(prefsPath);
        Host.RegisterScene("boot", Boot);
        Host.RegisterScene("chose_test", ChoseTest);
        // All ten level scenes, s1 to s10, share the one Level builder.
        for (int i = 1; i <= 10; i++)
        {
            Host.RegisterScene("s" + i, Level);
        }
        Host.RegisterResource("Sound/pickstar", new AudioClip("Sound/pickstar"));
        Host.RegisterResource("Sound/swing", new AudioClip("Sound/swing"));
        // Three road pieces, Road0 to Road2, are made as plain objects and registered by name;
        // Level's LoopElement is given PrefabName Road and MaxIndex 2.
        for (int i = 0; i <= 2; i++)
        {
            Host.RegisterResource("Road" + i, Make("Road" + i, null));
        }
        // Loaded last, so the boot builder can rely on every scene and resource already being
        // registered.
        Host.LoadScene("boot");
    }

    /// <summary>
    /// While a scene builder runs, the engine holds Awake back until the builder ends, then wakes
    /// the new objects in creation order. So fields set after AddComponent are in place by Awake,
    /// and StartUp, made first in Boot, wakes first.
    /// </summary>
    static GameObject Make(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    static GameObject Make(string name, Transform parent, Vector3 position)
    {
        // The position is set after parenting, so it is a world position, not an offset from the
        // parent.
        GameObject go = Make(name, parent);
        go.transform.position = position;
        return go;
    }

    /// <summary>
    /// A label; a positive languageId adds the LanguageText that fills it.
    /// </summary>
    static Text Label(string name, Transform parent, string text, int languageId = 0, bool active = true)
    {
        Text txt = Make(name, parent, active).AddComponent<Text>();
        txt.text = text;
        // With the default id 0, the label keeps the given text and gets no LanguageText.
        if (languageId > 0)
        {
            txt.gameObject.AddComponent<LanguageText>().id = languageId;
        }
        return txt;
    }

    static GameObject Button(string name, Transform parent, string text, int languageId = 0)
    {
        GameObject go = Make(name, parent);
        // The Label child is the button's first child, and GetBall reaches it with GetChild(0).
        go.AddComponent<Button>();
        Label("Label", go.transform, text, languageId);
        return go;
    }

    static void Boot()
    {
        // StartUp first: its Awake fills the language map that every label reads.
        StartUp startUp = Make("StartUp", null).AddComponent<StartUp>();
        startUp.ChineseFont = new Font("ChineseFont");
        startUp.EnglishFont = new Font("EnglishFont");
        startUp.WeiYuFont = new Font("WeiYuFont");
        // Nine music clips, bgm0 to bgm8.
        startUp.bgm = new AudioClip[9];
        for (int i = 0; i < startUp.bgm.Length; i++)
        {
            startUp.bgm[i] = new AudioClip("bgm" + i);
        }
        startUp.ad = Make("Music", startUp.transform).AddComponent<AudioSource>();

        Transform canvas = Make("Canvas", null).transform;
        startUp.UI_SelectLevel = SelectScreen(canvas);
        startUp.UI_Tutorial = Label("UI_Tutorial", canvas, "Hold", 14).gameObject;
        startUp.UI_Playing = Playing(canvas);
        startUp.UI_GetBall = GetBall(canvas);
        startUp.UI_UnLock = UnLock(canvas);
        startUp.UI_Setting = Setting(canvas);
        // Built inactive, with one button per language value, each named Btn_ followed by the
        // value's name and labelled with it.
        startUp.UI_Language = Make("UI_Language", canvas, false);
        startUp.UI_Language.AddComponent<LanguageUI>();
        foreach (language lan in Enum.GetValues(typeof(language)))
        {
            Button("Btn_" + lan, startUp.UI_Language.transform, lan.ToString());
        }
        startUp.UI_Credits = Make("UI_Credits", canvas, false);
        startUp.UI_Credits.AddComponent<CreditUI>();
        Label("Credits", startUp.UI_Credits.transform, "", 13);
        // Hidden at start; its BuyLoading writes into the label's own Text.
        startUp.UI_BuyLoading = Label("UI_BuyLoading", canvas, "Loading...", 0, false).gameObject;
        startUp.UI_BuyLoading.AddComponent<BuyLoading>().txt = startUp.UI_BuyLoading.GetComponent<Text>();
        startUp.UI_AdNoteLoad = Label("UI_AdNoteLoad", canvas, "", 36, false).gameObject;
        startUp.UI_BuyDone = Label("UI_BuyDone", canvas, "", 26, false).gameObject;
        // Each purchase result panel has its own Btn_Done child, so the same name appears twice
        // under the canvas.
        Button("Btn_Done", startUp.UI_BuyDone.transform, "", 37);
        startUp.UI_BuyFail = Label("UI_BuyFail", canvas, "", 27, false).gameObject;
        Button("Btn_Done", startUp.UI_BuyFail.transform, "", 37);
        startUp.UI_Clear = Clear(canvas);
        // Btn_ad is the same Button as the Clear panel's Btn_Ad, not a second one.
        startUp.Btn_ad = startUp.UI_Clear.GetComponent<ClearUI>().Btn_Ad.GetComponent<Button>();
        startUp.UI_Win = Make("UI_Win", canvas, false);
        startUp.UI_Win.AddComponent<WinUI>();

        // Unlike the other panels, the debug panel and the FPS counter start active.
        DebugUI debug = Make("UI_Debug", canvas).AddComponent<DebugUI>();
        debug.txt = Label("Log", debug.transform, "");
        debug.btn_Close = Button("Btn_Close", debug.transform, "Close").GetComponent<Button>();
        debug.btn_Clear = Button("Btn_Clear", debug.transform, "Clear").GetComponent<Button>();
        startUp.UI_Debug = debug;
        FPS fps = Make("FPS", canvas).AddComponent<FPS>();
        fps.txt = fps.gameObject.AddComponent<Text>();

        TitleUI title = Make("Title", canvas).AddComponent<TitleUI>();
        title.gameObject.AddComponent<Image>();
        // White is a sibling of Title under the canvas, not its child.
        title.white = Make("White", canvas);
        startUp.title = title;

        startUp.gameCenter = Make("GameCenterManager", null).AddComponent<GameCenterManager>();
        GameObject ads = Make("UPLTVAd", null);
        ads.AddComponent<UPLTVAd>();
        GameObject sound = Make("SoundManager", null);
        sound.AddComponent<SoundManager>();
        TimeCompare time = Make("TimeCompare", null).AddComponent<TimeCompare>();
        // The time check goes to a local server whose port comes from TIME_SERVER_PORT, or 8765
        // when that variable is unset.
        string port = Environment.GetEnvironmentVariable("TIME_SERVER_PORT") ?? "8765";
        time.url = "http://127.0.0.1:" + port + "/?a=";
        GameObject login = Make("GooglePlayLogin", null);
        login.AddComponent<GooglePlayLogin>();
        GameObject lmAd = Make("LmAd", null);
        lmAd.AddComponent<LmAd>();
        GameObject lmSdk = Make("LmSdk", null);
        lmSdk.AddComponent<LmSdk>().t = lmSdk.AddComponent<Text>();
        // Lists the canvas and the manager roots; StartUp's own object is not in it.
        startUp.DontDestoryList = new GameObject[] { canvas.gameObject, startUp.gameCenter.gameObject, ads, sound, time.gameObject, login, lmAd, lmSdk };
    }

    static GameObject SelectScreen(Transform canvas)
    {
        GameObject screen = Make("UI_SelectLevel", canvas, false);
        SelectLevelUI select = screen.AddComponent<SelectLevelUI>();
        // LevelNumber is 10, while eleven panels, Level0 to Level10, are built below.
        select.LevelNumber = 10;
        select.Fast = Make("Levels", screen.transform).transform;
        for (int i = 0; i <= 10; i++)
        {
            // Only the panel whose index equals currentLevelId starts active, and DataPool is read
            // while the scene is being built; with currentLevelId 3, only Level3 shows.
            Transform panel = Make("Level" + i, select.Fast, i == Singleton<DataPool>.me.currentLevelId).transform;
            Label("Name", panel, "Level " + i, levelNameIds[i]);
            // The tap prompt starts fully transparent, through a CanvasGroup alpha of 0.
            Label("Guide", panel, "Tap to play").gameObject.AddComponent<CanvasGroup>().alpha = 0;
            Label("Percent", panel, "").gameObject.AddComponent<PercentText>().levelId = i;
            // Three stars per level, idx 1 to 3, each with a Has child and a None child.
            for (int j = 1; j <= 3; j++)
            {
                StarUI star = Make("Star" + j, panel).AddComponent<StarUI>();
                star.level = i;
                star.idx = j;
                star.has = Label("Has", star.transform, "*").gameObject;
                star.none = Label("None", star.transform, "-").gameObject;
            }
            GameObject locked = Label("Lock", panel, "Locked").gameObject;
            locked.AddComponent<Image>();
            // Each lock carries an Image and is given the index of its panel's level.
            locked.AddComponent<LockUI>().Level = i;
        }
        Label("StarSum", screen.transform, "").gameObject.AddComponent<StarSum>();
        return screen;
    }

    static GameObject Playing(Transform canvas)
    {
        GameObject playing = Make("UI_Playing", canvas, false);
        Label("HeartNum", playing.transform, "").gameObject.AddComponent<HeartNum>();
        GameObject bar = Make("ProcessBar", playing.transform);
        bar.AddComponent<Image>();
        bar.AddComponent<ProcessBar>();
        Label("CurrentPercent", playing.transform, "").gameObject.AddComponent<CurrentPercentText>();
        return playing;
    }

    static GameObject GetBall(Transform canvas)
    {
        GameObject panel = Make("UI_GetBall", canvas, false);
        GetBallUI getBall = panel.AddComponent<GetBallUI>();
        getBall.test = Label("Test", panel.transform, "");
        getBall.tipbg1 = Make("TipBg1", panel.transform);
        getBall.tiptxt1 = Label("Tip1", getBall.tipbg1.transform, "", 22).gameObject;
        getBall.TimeRemaining = Label("TimeRemaining", panel.transform, "");
        // The text holds the token {getlifetime} as written; LifeTimeText sits on the same object.
        Label("LifeTime", getBall.tipbg1.transform, "{getlifetime} s").gameObject.AddComponent<LifeTimeText>();
        GameObject video = Button("Btn_Video", panel.transform, "", 19);
        // GetChild(0) is the Label that Button created, so AdTimeTextAdd sits on the button's
        // text.
        video.transform.GetChild(0).gameObject.AddComponent<AdTimeTextAdd>();
        getBall.btn_ad = video.GetComponent<Button>();
        getBall.tipbg2 = Make("TipBg2", panel.transform);
        getBall.tiptxt2 = Label("Tip2", getBall.tipbg2.transform, "", 38).gameObject;
        getBall.btn_restart = Button("Btn_Restart", panel.transform, "", 23).GetComponent<Button>();
        getBall.lifeNumber = Label("LifeNumber", panel.transform, "").gameObject;
        getBall.lifeNumber.AddComponent<Text_LifeNumber>();
        // The buy button is placed but not stored on GetBallUI.
        Button("Btn_Buy", panel.transform, "", 20);
        return panel;
    }

    static GameObject UnLock(Transform canvas)
    {
        GameObject panel = Make("UI_UnLock", canvas, false);
        UnLockUI unlock = panel.AddComponent<UnLockUI>();
        // The video button starts active and Unload starts inactive.
        unlock.loaded = Button("Btn_Video", panel.transform, "", 17);
        unlock.unload = Make("Unload", panel.transform, false);
        Label("NeedStar", panel.transform, "", 15).gameObject.AddComponent<StarText>();
        // Two StarText labels: one is filled by language id, the other holds the {StarNumber} /
        // {NeedStar} tokens.
        Label("StarNumber", panel.transform, "{StarNumber} / {NeedStar}").gameObject.AddComponent<StarText>();
        Label("Tips", panel.transform, "").gameObject.AddComponent<UnLockTipsUI>();
        return panel;
    }

    static GameObject Setting(Transform canvas)
    {
        GameObject panel = Make("UI_Setting", canvas, false);
        SettingUI setting = panel.AddComponent<SettingUI>();
        // Four buttons are stored on SettingUI; the five after them are only placed, each with its
        // language label.
        setting.BtnSoundOn = Button("BtnSoundOn", panel.transform, "", 8);
        setting.BtnSoundOff = Button("BtnSoundOff", panel.transform, "", 7);
        setting.BtnRestore = Button("BtnRestore", panel.transform, "", 12);
        setting.Btn_Max = Button("Btn_Max", panel.transform, "", 31);
        Button("Btn_Language", panel.transform, "", 6);
        Button("Btn_LeaderBoard", panel.transform, "", 9);
        Button("Btn_Achievements", panel.transform, "", 10);
        Button("Btn_Credits", panel.transform, "", 11);
        Button("Btn_Rate", panel.transform, "", 28);
        return panel;
    }

    static GameObject Clear(Transform canvas)
    {
        GameObject panel = Make("UI_Clear", canvas, false);
        ClearUI clear = panel.AddComponent<ClearUI>();
        clear.percent = Label("Percent", panel.transform, "");
        clear.Btn_Restart = Button("Btn_Restart", panel.transform, "", 23);
        clear.Btn_GetBall = Button("Btn_GetBall", panel.transform, "", 24);
        clear.Btn_Ad = Button("Btn_Ad", panel.transform, "", 19);
        // It places itself only when enabled, so it marks the percent reached on this screen.
        GameObject marker = Make("ProgressCat", panel.transform);
        // RectTransform is added before ProgressCat, so it is already on the object when
        // ProgressCat wakes at the end of the build.
        marker.AddComponent<RectTransform>();
        marker.AddComponent<ProgressCat>();
        return panel;
    }

    static void ChoseTest()
    {
        SelectLevelItem[] items = new SelectLevelItem[11];
        for (int i = 0; i < items.Length; i++)
        {
            // Items stand 5 units apart on x, so Item4 is at x 20 and Item10 at x 50.
            items[i] = Make("Item" + i, null, new Vector3(i * 5, 0, 0)).AddComponent<SelectLevelItem>();
            items[i].animRot = Make("Rot", items[i].transform).AddComponent<Animator>();
            items[i].animScale = Make("Scale", items[i].transform).AddComponent<Animator>();
        }
        // The cat receives the items in index order.
        Make("cat", null).AddComponent<Select_Cat>().levelItem = items;
    }

    /// <summary>
    /// One layout for all ten levels: the runner runs along +z past obstacles, stars and the water,
    /// to the obstacle at the end of the course.
    /// </summary>
    static void Level()
    {
        // The water and its two parts sit at y -1, below the runner's path; the parts are 50 apart
        // along z.
        GameObject water = Make("Water", null, new Vector3(0, -1, 0));
        WaterColorGroup group = water.AddComponent<WaterColorGroup>();
        // Two colours go in colorList; the change point below holds a third, at z 50, where the
        // second water part begins.
        group.colorList = new Color[] { new Color(0, 0.4f, 1), new Color(0, 0.8f, 0.4f) };
        for (int i = 0; i < 2; i++)
        {
            Make("WaterPart" + i, water.transform, new Vector3(0, -1, i * 50)).AddComponent<MeshRenderer>();
        }
        Make("WaterColorChangePoint", null, new Vector3(0, 0, 50)).AddComponent<WaterColorChangePoint>().color = new Color(1, 0.5f, 0);

        GameObject runner = Make("Player", null);
        // The Player tag is what the star and 2D pad message setups name.
        runner.tag = "Player";
        Player player = runner.AddComponent<Player>();
        player.watercolor = group;
        // A length of 300 matches the z of the End obstacle.
        player.length = 300;
        runner.AddComponent<Move>();
        runner.AddComponent<Collider>();
        runner.AddComponent<Collider2D>();
        // Set up with message Die for the tag Obstacle, which every Obstacle and End carry.
        CollisionMessage3D die = runner.AddComponent<CollisionMessage3D>();
        die.messageName = "Die";
        die.tags = new string[] { "Obstacle" };

        // Starts 5 units up and 10 behind the runner's start.
        GameObject cam = Make("PlayerCamera", null, new Vector3(0, 5, -10));
        cam.AddComponent<Camera>();
        cam.AddComponent<PlayerCamera>();
        Fllow follow = cam.AddComponent<Fllow>();
        follow.target = runner.transform;
        // Faster than the runner's 30 units a second, so that the camera keeps up.
        follow.speedZ = 40;
        cam.AddComponent<ShakeScreen>();

        for (int i = 1; i <= 3; i++)
        {
            // Stars stand at z 20, 40 and 60, with Id 1 to 3.
            GameObject star = Make("Star" + i, null, new Vector3(0, 0, 20 * i));
            star.AddComponent<Star>().Id = i;
            star.AddComponent<Collider>();
            CollisionMessage3D message = star.AddComponent<CollisionMessage3D>();
            message.messageName = "OnHit";
            message.tags = new string[] { "Player" };
        }

        Obstacle("MoveX", 30, new Vector3(3, 0, 30)).AddComponent<BeginMove>();
        Obstacle("MoveZ", 30, new Vector3(-3, 0, 45)).AddComponent<BeginMoveZ>();
        Obstacle("Drop", 20, new Vector3(2, 6, 35)).AddComponent<BeginDrop>();
        GameObject anim = Obstacle("Anim", 25, new Vector3(-2, 0, 55));
        anim.AddComponent<Animator>();
        anim.AddComponent<BeginAnim>();
        anim.AddComponent<AnimEventSoundPlay>().SoundPath = "Sound/swing";
        BeginMonkeyMove monkey = Obstacle("Monkey", 30, new Vector3(4, 0, 60)).AddComponent<BeginMonkeyMove>();
        monkey.Path = "4,4";
        monkey.speed = 8;
        // The MoveTo target shares the obstacle's z and stands at x -1, 3 units from the
        // obstacle's x of -4.
        Obstacle("MoveTo", 30, new Vector3(-4, 0, 80)).AddComponent<BeginMoveTo>().Target = Make("MoveToTarget", null, new Vector3(-1, 0, 80)).transform;

        // Started when the runner enters the trigger, not by distance.
        GameObject trigger = Make("TriggerBegin", null, new Vector3(0, 0, 90));
        // The trigger collider at z 90 is tied to LateDrop, 10 units further on at z 100.
        trigger.AddComponent<Collider>().isTrigger = true;
        GameObject late = Make("LateDrop", null, new Vector3(1, 6, 100));
        late.AddComponent<BeginDrop>();
        trigger.AddComponent<TriggerBegin>().Targets = new GameObject[] { late };

        // Lifts the runner; in the air it meets the 2D pad, which holds x and y only.
        Obstacle("Jump", 5, new Vector3(0, 0, 130)).AddComponent<BeginJump>();
        GameObject bumper = Make("Bumper2D", null, new Vector3(0, 3, 140));
        bumper.AddComponent<Animator>();
        bumper.AddComponent<BeginAnim>();
        // Child of Bumper2D at the same world point, so its local offset is zero.
        GameObject pad = Make("Pad2D", bumper.transform, new Vector3(0, 3, 140));
        pad.AddComponent<Collider2D>();
        CollisionMessage2D message2D = pad.AddComponent<CollisionMessage2D>();
        // Set up to send Begin for contacts tagged Player.
        message2D.messageName = "Begin";
        message2D.tags = new string[] { "Player" };

        // In the runner's lane at the end of the course, past where the jump lands: every run ends
        // here. It animates from the start.
        GameObject end = Make("End", null, new Vector3(0, 0, 300));
        // Tagged Obstacle, so the runner's Die setup covers it too.
        end.tag = "Obstacle";
        end.AddComponent<Collider>();
        end.AddComponent<Animator>();
        end.AddComponent<BeginAnim>();
        end.AddComponent<SendMessage>().message = "Begin";

        // A trigger at z 120, between LateDrop and the jump.
        GameObject testNum = Make("TestNum", null, new Vector3(0, 0, 120));
        testNum.AddComponent<Collider>().isTrigger = true;
        testNum.AddComponent<TestNum>();

        LoopElement loop = Make("LoopElement", null).AddComponent<LoopElement>();
        loop.PrefabName = "Road";
        loop.Tag = "Road";
        loop.AddIndex = true;
        loop.MaxIndex = 2;

        // Built last and handed the Player component.
        Make("GameManager", null).AddComponent<GameManager>().player = player;
    }

    static GameObject Obstacle(string name, float distanceZ, Vector3 position)
    {
        GameObject go = Make(name, null, position);
        // The parts every obstacle in Level shares: the Obstacle tag, a collider and a
        // DistanceBegin with the given distance.
        go.tag = "Obstacle";
        go.AddComponent<Collider>();
        go.AddComponent<DistanceBegin>().DistanceZ = distanceZ;
        return go;
    }
}
