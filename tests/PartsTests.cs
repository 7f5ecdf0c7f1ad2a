/*
 * Tests parts outside the level flow: the purchase expiry check against a local time service,
 * SoundManager, TimerManager, LoopElement indices and the GUtil helpers. CaptureOf returns only
 * the output printed by one action, so assertions ignore earlier log lines.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

public class PartsTests : GameTest
{
    /// <summary>
    /// Converts to 100-nanosecond ticks counted from the Unix epoch in UTC. The cast binds to
    /// TotalSeconds, so the seconds are cut to a whole number before scaling: 1.7 seconds gives
    /// 10,000,000.
    /// </summary>
    static long Ticks(DateTime time) => (long)(time.ToUniversalTime() - DateTime.UnixEpoch).TotalSeconds * 10000000;

    /// <summary>
    /// Runs frames, for five seconds at most, until the time service's answer has been read.
    /// </summary>
    static void Until(Func<bool> done)
    {
        // 500 passes of a 10 ms sleep make the five-second limit, and each pass runs one host
        // frame so the game can read the answer.
        for (int i = 0; i < 500 && !done(); i++)
        {
            Thread.Sleep(10);
            Host.Frame();
        }
    }

    [Fact]
    public void PurchaseExpiryAsksTheTimeServiceSavesAndLaterClears()
    {
        // Binding to port 0 lets the system choose a free port, which is read and then released
        // for the time server.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        HttpListener server = TimeServer.Start(port);
        try
        {
            Boot();
            TimeCompare time = TimeCompare.me;
            time.url = "http://127.0.0.1:" + port + "/?a=";
            Data.IsMaxLife = true;
            // DoSaveTime(3) must store 3 as BuyMaxNum and a saved time within 5 seconds
            // (50,000,000 ticks) of now.
            time.DoSaveTime(3);
            Until(() => Data.BuyMaxNum == 3);
            Assert.InRange(Data.LastSavedTime, Ticks(DateTime.Now) - 50000000, Ticks(DateTime.Now) + 50000000);
            Assert.True(Data.IsMaxLife);

            // A saved time four and a half days back, with BuyMaxNum at 3, is expected to count as
            // expired, while an unparsable answer passed to Compare must change nothing.
            Data.LastSavedTime = Ticks(DateTime.Now.AddDays(-4.5));
            time.Compare("not a time");
            Assert.True(Data.IsMaxLife);
            time.CheckTimeUpdateData();
            Until(() => !Data.IsMaxLife);
            Assert.False(Data.IsMaxLife);
            Assert.Equal(0, Data.LastSavedTime);
            Assert.Equal(0, Data.BuyMaxNum);
        }
        finally
        {
            server.Close();
        }
    }

    [Fact]
    public void SoundManagerPlaysEffectsAndMusicAndCrossFades()
    {
        Boot();
        Host.RegisterResource("Music/a", new AudioClip("Music/a"));
        Host.RegisterResource("Music/b", new AudioClip("Music/b"));
        SoundManager sound = SoundManager.Me;
        Assert.Contains("[Audio] play Sound/pickstar at (1, 2, 3) volume 0.6", CaptureOf(() => sound.Play("Sound/pickstar", new Vector3(1, 2, 3), 0.6f)));
        sound.PlayBgm("Music/a");
        Assert.True(sound.currentBgm.isPlaying);
        string printed = CaptureOf(() => { sound.PauseBgm(); sound.ContinueBgm(); sound.StopBgm(); });
        Assert.Contains("[Audio] pause Music/a", printed);
        Assert.Contains("[Audio] play Music/a volume 1", printed);
        Assert.Contains("[Audio] stop Music/a", printed);
        sound.PlayBgm("Music/a");
        AudioSource old = sound.currentBgm;
        // ChangeBgm crossfades within one second: the old source falls to volume 0 and the new
        // one, playing Music/b, rises to volume 1.
        sound.ChangeBgm("Music/b");
        Run("wait 1");
        Assert.Equal(0f, old.volume);
        Assert.Equal(1f, sound.currentBgm.volume);
        Assert.Equal("Music/b", sound.currentBgm.clip.name);
        sound.StopBgmFade(0.5f);
        Run("wait 0.5");
        Assert.Equal(0f, sound.currentBgm.volume);

        // With Volume at 0, ChangeBgm keeps the current source, and effects also play at volume 0.
        Data.Volume = 0;
        AudioSource current = sound.currentBgm;
        sound.ChangeBgm("Music/a");
        Assert.Same(current, sound.currentBgm);
        Assert.Contains("volume 0", CaptureOf(() => sound.Play("Sound/pickstar", Vector3.zero, 0.6f)));
    }

    string CaptureOf(Action action)
    {
        // Printed only grows, so the text past its earlier length is exactly what the action
        // printed.
        int start = Printed.Length;
        action();
        return Printed.Substring(start);
    }

    [Fact]
    public void TimersFireOnceAtTheirTimeAndReuseFinishedSlots()
    {
        Boot();
        List<object> fired = new List<object>();
        // Timer a fires at 0.1 s and b at 0.3 s. Timer c, added at 0.12 s with a 0.1 s delay,
        // fires near 0.22 s, before b.
        TimerManager.Me.Add(value => fired.Add(value), "a", 0.1f);
        TimerManager.Me.Add(value => fired.Add(value), "b", 0.3f);
        Run("wait 0.08");
        Assert.Empty(fired);
        Run("wait 0.04");
        Assert.Equal(new object[] { "a" }, fired);
        TimerManager.Me.Add(value => fired.Add(value), "c", 0.1f);
        Run("wait 0.5");
        Assert.Equal(new object[] { "a", "c", "b" }, fired);
        var slots = (System.Collections.IList)typeof(TimerManager).GetField("timerList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(TimerManager.Me);
        // Two slots after three timers show that c reused the slot a had finished with.
        Assert.Equal(2, slots.Count);
    }

    [Fact]
    public void LoopElementIndicesCycleOrStayInRange()
    {
        LoopElement loop = new GameObject("Loop").AddComponent<LoopElement>();
        loop.AddIndex = true;
        loop.MinIndex = 1;
        loop.MaxIndex = 2;
        // The first index is 0 even though MinIndex is 1. After that it counts up to MaxIndex and
        // wraps back to MinIndex.
        Assert.Equal("0", loop.GetIndexPost());
        Assert.Equal("1", loop.GetIndexPost());
        Assert.Equal("2", loop.GetIndexPost());
        Assert.Equal("1", loop.GetIndexPost());
        loop.RandomIndex = true;
        for (int i = 0; i < 20; i++)
        {
            Assert.InRange(loop.Index, 1, 2);
        }
        loop.AddIndex = false;
        Assert.Equal("", loop.GetIndexPost());
        Assert.Equal(-1, loop.Index);
    }

    [Fact]
    public void GUtilHelpers()
    {
        // 90,061,000 ms is 86,400,000 + 3,600,000 + 60,000 + 1,000, one of each unit. 999 ms,
        // under one second, gives an empty string.
        Assert.Equal("1天1时1分1秒", GUtil.ConvertTimeToString(90061000));
        Assert.Equal("", GUtil.ConvertTimeToString(999));
        DateTime now = DateTime.Now;
        Assert.Equal(now, GUtil.GetTimeFromBinaryString(GUtil.GetTimeBinaryString(now)));
        // Range(2, 3) can only return 2, so its upper bound is excluded. RandomBool(0) is never
        // true and RandomBool(1) always is.
        Assert.Equal(2, GUtil.Range(2, 3));
        Assert.False(GUtil.RandomBool(0));
        Assert.True(GUtil.RandomBool(1));
        // Turning (1, 0) by 90 degrees about the y axis gives x 0 and z -1.
        Vector3 turned = GUtil.pointYaxisRotate(1, 0, 90);
        Assert.Equal(0f, turned.x, 5);
        Assert.Equal(-1f, turned.z, 5);

        Transform root = new GameObject("Root").transform;
        Transform a = GUtil.InstanceBehaviour<Star>("A", root).transform;
        GUtil.InstanceBehaviour<Star>("Target", a, new Vector3(0, 0, 5));
        GUtil.InstanceBehaviour<Star>("Target", root);
        List<GameObject> all = new List<GameObject>();
        GUtil.GetAllChildRecursive(root, all);
        // The recursive walk is depth first, so it lists A's child before root's second child.
        // FindGameObjectInChildren returns that first Target and does not match the root itself,
        // and GetAllChild counts only the two direct children.
        Assert.Equal(new[] { "A", "Target", "Target" }, all.ConvertAll(go => go.name));
        Assert.Same(all[1], GUtil.FindGameObjectInChildren("Target", root));
        Assert.Null(GUtil.FindGameObjectInChildren("Root", root));
        Assert.Equal(2, GUtil.GetAllChild(root).Count);

        Host.RegisterResource("Piece", new GameObject("Piece"));
        Assert.Equal(new Vector3(1, 2, 3), GUtil.InstancePrefab("Piece", new Vector3(1, 2, 3)).transform.position);
        // Without a position the copy is placed with x between 5005 and 5099, and an unregistered
        // name gives null.
        Assert.InRange(GUtil.InstancePrefab("Piece").transform.position.x, 5005, 5099);
        Assert.Null(GUtil.InstancePrefab("Missing", Vector3.zero));
        Star star = GUtil.InstancePrefab<Star>("Piece", "Copy", root, new Vector3(0, 0, 9));
        Assert.Same(root, star.transform.parent);
        Assert.Equal("Copy", star.name);

        Camera cam = new GameObject("Cam").AddComponent<Camera>();
        all[1].AddComponent<Collider>();
        RaycastHit hit;
        // A ray through the screen centre (375, 667) of 750 × 1334 hits the Target at z 5 that has
        // the collider, while the corner (0, 0) hits nothing.
        Assert.Same(all[1].GetComponent<Star>(), GUtil.GetRayCast<Star>(new Vector2(375, 667), out hit, cam));
        Assert.Null(GUtil.GetRayCast<Star>(new Vector2(0, 0), out hit, cam));
        Assert.Single(GUtil.GetRayCastAll<Star>(new Ray(Vector3.zero, Vector3.forward)));
    }
}
