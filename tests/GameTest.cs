using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine stand-in is one shared scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Keeps what the game prints (sounds, pages, scenes) for the test to read.</summary>
public abstract class GameTest
{
    readonly StringWriter log = new StringWriter();
    protected GameTest()
    {
        Console.SetOut(log);
        // The ad object outlives the scenes, so each test begins with a new one.
        GoogleMobileAds.Api.RewardBasedVideoAd.Instance = new GoogleMobileAds.Api.RewardBasedVideoAd();
    }
    protected string Printed => log.ToString();
    protected int Count(string part) => Regex.Matches(Printed, Regex.Escape(part)).Count;

    /// <summary>A level after its first frame and the first tap.</summary>
    protected static Level Started(string sceneName = "lv1")
    {
        var level = Level.Build(sceneName);
        Engine.Frame();
        Input.Tap();
        Engine.Frame();
        return level;
    }

    protected static void Win(Level level)
    {
        foreach (var shape in level.shapes)
        {
            level.Land(shape);
            Engine.Frame();
            Input.Press(KeyCode.RightArrow);
            Engine.Frame();
        }
    }
}
