/*
 * Plays level 1 through the test host and checks the runner, camera, obstacles, stars, water, road
 * pieces, contacts and HUD against elapsed time. The asserted numbers fit together: the runner
 * covers 30 units a second, the level percent is its z divided by 3, and the camera trails 10
 * units behind.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void TheRunnerRunsWithTheLevelMusicAndEndsAtAnObstacle()
    {
        StartLevel1();
        float random = Random.value;
        Assert.Contains("[Audio] play bgm1 volume 1", Printed);
        float z = Find("Player").transform.position.z;
        Run("wait 1");
        // After one second z has grown by 30. At 5 seconds, z is 150 and the percent is 150 / 3 =
        // 50.
        Assert.Equal(z + 30, Find("Player").transform.position.z, 1);
        Assert.Equal(Find("Player").transform.position.z / 3, Data.CurrentPercent, 3);
        Run("wait 1");
        Assert.Equal(Find("Player").transform.position.z - 10, Find("PlayerCamera").transform.position.z, 3);
        Vector3 before = Find("PlayerCamera").transform.position;
        Run("click PlayerCamera Shake", "frames 6");
        Assert.NotEqual(before, Find("PlayerCamera").transform.position);
        Assert.Null(Find("UI_Clear"));

        // Ten and a half seconds in all reaches the obstacle that ends the run. The music stops,
        // the clear screen opens and one of the 10 lives is spent.
        string printed = Run("wait 8.5");
        Assert.Contains("[Audio] stop bgm1", printed);
        Assert.True(Find("UI_Clear").activeSelf);
        Assert.Equal(9, Data.LifeNumber);
        Assert.Equal(1, PlayerPrefs.GetInt("gamecount"));
        // The first play sets gamecount to 1 and shows no interstitial.
        Assert.DoesNotContain("[Ads] interstitial", printed);
        z = Find("Player").transform.position.z;
        Run("touch 375 700 Began", "wait 0.5");
        Assert.Equal(z, Find("Player").transform.position.z);
        Assert.Equal(9, Data.LifeNumber);
        Run("click UI_Clear Restart", "wait 2.5", "touch 375 700 Began");
        Assert.NotEqual(random, Random.value);

        // A ShakeScreen on its own camera is shaken twice, one frame apart, and one second later
        // must be back at the origin it started from.
        ShakeScreen shake = new GameObject("Shaken").AddComponent<Camera>().gameObject.AddComponent<ShakeScreen>();
        Run("frames 1", "click Shaken Shake", "frames 1", "click Shaken Shake", "wait 1");
        Assert.Equal(Vector3.zero, shake.transform.position);
    }

    [Fact]
    public void ObstaclesStartAsTheRunnerComesNear()
    {
        StartLevel1();
        Vector3 moveTo = Find("MoveTo").transform.position;
        Vector3 monkey = Find("Monkey").transform.position;
        Vector3 moveX = Find("MoveX").transform.position;
        Run("wait 1");
        Assert.Equal(moveTo, Find("MoveTo").transform.position);
        Assert.NotEqual(moveX, Find("MoveX").transform.position);
        Assert.True(Find("Drop").transform.position.y < 6);
        Assert.DoesNotContain("[Audio]", Run("click Anim SoundPlay"));
        Assert.Contains("[Anim] Anim trigger begin", Printed);
        Run("wait 0.9");
        // Before the Anim trigger has begun, SoundPlay plays nothing. Once it has begun, at 1.9
        // seconds with the runner near z 57, the swing sound plays at (-2, 0, 55).
        Assert.Contains("[Audio] play Sound/swing at (-2, 0, 55) volume 0.", Run("click Anim SoundPlay"));
        Run("wait 0.4");
        // By 2.3 seconds MoveTo has reached x -1, and Monkey has turned to a yaw of 90 and moved
        // by (4, 0, 4).
        Assert.Equal(-1f, Find("MoveTo").transform.position.x, 3);
        Assert.Equal(90f, Find("Monkey").transform.eulerAngles.y, 1);
        Assert.Equal(monkey + new Vector3(4, 0, 4), Find("Monkey").transform.position);
    }

    [Fact]
    public void StarsAreSavedHiddenAndHeard()
    {
        StartLevel1();
        string printed = Run("wait 1");
        // Star 1 is picked up within the first second: it is saved, removed from the scene and
        // heard. By 2.5 seconds three stars are saved, which opens level 2.
        Assert.True(Data.GetStar(1, 1));
        Assert.False(Data.GetStar(1, 2));
        Assert.Null(Find("Star1"));
        Assert.Contains("[Audio] play Sound/pickstar at", printed);
        Run("wait 1.5");
        Assert.Equal(3, Data.StarNumber);
        Assert.False(Data.IsLevelLocked(2));
    }

    [Fact]
    public void TheWaterTurnsColourAfterTheChangePoint()
    {
        StartLevel1();
        Color color = Find<WaterColorChangePoint>("WaterColorChangePoint").color;
        Run("wait 1.8");
        // At 1.8 seconds WaterPart1 has not yet reached the target colour. By 3.8 seconds both
        // parts have.
        Assert.NotEqual(color, Find<MeshRenderer>("WaterPart1").material.color);
        Run("wait 2");
        Assert.Equal(color, Find<MeshRenderer>("WaterPart0").material.color);
        Assert.Equal(color, Find<MeshRenderer>("WaterPart1").material.color);
    }

    [Fact]
    public void RoadPiecesArePlacedEndToEndWithTheirIndex()
    {
        StartLevel1();
        for (int i = 0; i < 4; i++)
        {
            Run("click LoopElement Create");
        }
        GameObject[] pieces = System.Array.FindAll(Host.Roots().ToArray(), go => go.name == "Road_loop");
        Assert.Equal(4, pieces.Length);
        // Four Create clicks place the pieces at z 0, 10, 20 and 30, each one 10 units after the
        // last.
        Assert.Equal(new float[] { 0, 10, 20, 30 }, System.Array.ConvertAll(pieces, go => go.transform.position.z));
        Assert.Equal("Road", pieces[3].tag);
    }

    [Fact]
    public void ContactsStartTriggersHideTestNumAndJumpTheRunner()
    {
        StartLevel1();
        // At 4.3 seconds, with z about 129, LateDrop has started falling, TestNum is gone, False
        // has been logged and the runner is jumping above y 1. It lands back at y 0 by 8.8
        // seconds.
        Run("wait 4.3");
        Assert.True(Find("LateDrop").transform.position.y < 6);
        Assert.Null(Find("TestNum"));
        Assert.Contains("[Log] False", Printed);
        Assert.True(Find("Player").transform.position.y > 1);
        Run("wait 0.5");
        Assert.Contains("[Anim] Bumper2D trigger begin", Printed);
        Run("wait 4");
        Assert.Equal(0f, Find("Player").transform.position.y);
    }

    [Fact]
    public void TheHudShowsLivesProgressAndFps()
    {
        StartLevel1();
        Run("wait 5");
        Assert.Equal("10", Find<Text>("HeartNum").text);
        Assert.InRange(Find<Image>("ProcessBar").fillAmount, 0.49f, 0.51f);
        Assert.Equal("50", Find<Text>("FPS").text);
        Run("wait 6.5");
        float percent = Data.CurrentPercent;
        Assert.Equal(percent / 100, Find<Image>("ProcessBar").fillAmount);
        Assert.Equal(percent + "%", Find<Text>("CurrentPercent").text);
        // Across 0 to 100 percent the cat marker spans x from -383 to 310. At 99 percent it sits
        // at -383 + 693 × 0.99 = 303.07.
        Assert.Equal(-383 + 693f * percent / 100, Find<RectTransform>("ProgressCat").anchoredPosition.x, 3);
        Assert.Equal("9", Find<Text>("HeartNum").text);
        Data.IsMaxLife = true;
        // With max lives the heart counter shows Max. Add appends each line with a newline, and
        // Clear empties the log.
        Run("frames 1", "click UI_Debug Add hello", "click UI_Debug Add world");
        Assert.Equal("Max", Find<Text>("HeartNum").text);
        Assert.Equal("hello\nworld\n", Find<Text>("Log").text);
        Run("click UI_Debug Clear");
        Assert.Equal("", Find<Text>("Log").text);
        Run("click UI_Debug Close");
        Assert.Null(Find("UI_Debug"));
    }
}
