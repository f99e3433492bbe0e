using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The scene runner, Time and PlayerPrefs are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Rounds played through the example's scene on the engine stand-in's frames.</summary>
public class RoundTests
{
    /// <summary>The nine spots of GameController.Lspawn.</summary>
    public static readonly Vector3[] Spots =
    {
        new Vector3(-3, -3, 2), new Vector3(0, -3, 5), new Vector3(-3, -3, 9),
        new Vector3(0, -3, 2), new Vector3(3, -3, 5), new Vector3(-3, -3, 5),
        new Vector3(3, -3, 2), new Vector3(0, -3, 9), new Vector3(3, -3, 9),
    };

    /// <summary>Clears PlayerPrefs, saves the given stats and loads the game's scene.</summary>
    public static (SceneRunner scene, GameController game) Load(params (string key, float value)[] stats)
    {
        // Clears what an earlier test left in the in-memory store, so keys not given here read as
        // their defaults.
        PlayerPrefs.DeleteAll();
        foreach ((string key, float value) in stats)
        {
            PlayerPrefs.SetFloat(key, value);
        }
        SceneRunner scene = GameScene.Load();
        // Must follow GameScene.Load, because FindWithTag searches the scene that was loaded last.
        return (scene, GameObject.FindWithTag("GameController").GetComponent<GameController>());
    }

    [Fact]
    public void CountdownThenClockRunsFromSavedTime()
    {
        var (scene, game) = Load(("czas", 20));
        string[] countdown = { "3", "2", "1", " ", " ", " " };
        string[] clock = { " 20", " 20", " 20", " 20", " 19", " 18" };
        // Half a second in, each later one-second step samples the HUD midway between ticks, away
        // from any boundary.
        scene.Run(0.5);
        for (int second = 0; second < countdown.Length; second++)
        {
            Assert.Equal((countdown[second], clock[second]), (game.odliczacText.text, game.timeText.text));
            scene.Run(1);
        }
    }

    [Fact]
    public void TargetStandsAtASpotAndIsReplacedWhenLeft()
    {
        var (scene, game) = Load();
        scene.Run(3.5);
        GameObject first = GameObject.FindWithTag("Point");
        Assert.Contains(first.transform.position, Spots);
        // Waiting a tenth past one spawn interval, with no tap, lets the first target be removed
        // and a new one placed.
        scene.Run(game.newspawnczas + 0.1);
        GameObject next = GameObject.FindWithTag("Point");
        Assert.DoesNotContain(first, scene.Objects);
        Assert.Contains(next.transform.position, Spots);
    }

    [Fact]
    public void LookAtPlayerFacesTheTarget()
    {
        var (scene, _) = Load();
        scene.Run(3.5);
        Transform looker = scene.Objects.Single(o => o.GetComponent<LookAtPlayer>() != null).transform;
        Vector3 toTarget = GameObject.FindWithTag("Point").transform.position - looker.position;
        // Normalises the direction to the target, since forward is the rotated unit z axis and so
        // already has length one.
        float length = (float)Math.Sqrt(toTarget.x * toTarget.x + toTarget.y * toTarget.y + toTarget.z * toTarget.z);
        Assert.Equal(toTarget.x / length, looker.forward.x, 4);
        Assert.Equal(toTarget.y / length, looker.forward.y, 4);
        Assert.Equal(toTarget.z / length, looker.forward.z, 4);
    }

    [Fact]
    public void TimeOutEndsTheRoundSavesStatsAndLevelsUp()
    {
        var (scene, game) = Load(("czas", 2), ("allgames", 4), ("exp", 500), ("potrzebnyexp", 420), ("coins", 3));
        // An hour is only an upper bound: Run returns as soon as LoadedScene is set.
        scene.Run(3600);
        Assert.Equal("GAME OVER!", game.koniecText.text);
        Assert.Equal(2, scene.LoadedScene);
        Assert.Equal(5, PlayerPrefs.GetFloat("allgames", 0));
        Assert.Equal(2, PlayerPrefs.GetFloat("level", 0));
        Assert.Equal(3 + 2, PlayerPrefs.GetFloat("coins", 0));
        Assert.Equal(500 - 420, PlayerPrefs.GetFloat("exp", 0));
        Assert.Equal(840, PlayerPrefs.GetFloat("potrzebnyexp", 0));
    }

    [Fact]
    public void LevelUpsRaiseEachKindOfUpgrade()
    {
        // Seeds the shared generator so the upgrades picked on each level up repeat from run to
        // run.
        UnityEngine.Random.InitState(1);
        // Enough exp for twelve levels from 420 needed, doubling each level.
        var (scene, _) = Load(("czas", 1), ("exp", 2000000));
        scene.Run(3600);
        Assert.True(PlayerPrefs.GetFloat("combotimerstaly", 0) > 0.4f);
        Assert.True(PlayerPrefs.GetFloat("newspawnczasstaly", 0) > 0.75f || PlayerPrefs.GetFloat("freeztime", 0) > 0.25f);
    }

    [Fact]
    public void Scoretime100AddsPointsAndASecond()
    {
        var (scene, game) = Load();
        scene.Run(3.5);
        game.scoretime100();
        // scoretime100 is called outside any frame, so one frame runs before the texts are read.
        scene.Frame();
        Assert.Equal((" 100", " 11"), (game.scoreText.text, game.timeText.text));
    }
}
