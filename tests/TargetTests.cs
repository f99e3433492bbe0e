/*
 * Checks what taps on targets do, each on a fresh scene from RoundTests.Load. A tap sends
 * OnMouseDown inside a frame, then score, time, combo and stage are read back. The mission test
 * plays whole two-tap rounds and reads the saved stats.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static RoundTests;

/// <summary>Taps on the "Point" target and on bonus targets, through the example's scene.</summary>
public class TargetTests
{
    /// <summary>
    /// The input runs after Start and before Update in that frame, and any Destroy it causes takes
    /// effect at the frame's end.
    /// </summary>
    static void Tap(SceneRunner scene, GameObject target) => scene.Frame(() => target.SendMessage("OnMouseDown"));

    [Fact]
    public void TapScoresBringsTheNextTargetAndCombos()
    {
        var (scene, game) = Load();
        scene.Run(3.5);
        float time = game.time, interval = game.newspawnczas;
        Tap(scene, GameObject.FindWithTag("Point"));
        Assert.Equal(" 1", game.scoreText.text);
        Assert.Equal(time + interval, game.time, 4);
        // The tapped target is gone at the end of the tap's frame, and no new one has come yet.
        Assert.Null(GameObject.FindWithTag("Point"));
        // 0.06 s is four frames at 60 a second, enough for the next target to appear.
        scene.Run(0.06);
        Tap(scene, GameObject.FindWithTag("Point"));
        Assert.Equal("X 2", game.comboText.text);
        scene.Run(0.5);
        // Counter 2, multiplier 1 and stage 1 pay 2 + 1 + 1 points.
        Assert.Equal(" 6", game.scoreText.text);
    }

    [Fact]
    public void ReachingTheStageLimitGivesStageUp()
    {
        var (scene, game) = Load();
        game.stagemin = game.stagemax = 1;
        scene.Run(3.5);
        Tap(scene, GameObject.FindWithTag("Point"));
        scene.Run(0.1);
        Assert.Equal(("STAGE UP!", " 2"), (game.stageuoText.text, game.stageText.text));
    }

    [Fact]
    public void BonusesStandAtTheSpotsAndRewardTaps()
    {
        var (scene, game) = Load(("level", 3));
        // One frame lets GameController run Start before efekt is called directly.
        scene.Frame();
        // Three hundred calls are expected to leave a bonus on each of the nine spots; the set
        // comparison ignores repeats.
        for (int i = 0; i < 300; i++)
        {
            game.efekt();
        }
        List<GameObject> bonuses = scene.Objects.Where(o => o.GetComponent<BonusScore>() != null || o.GetComponent<BonusTime>() != null).ToList();
        Assert.Equal(Spots.ToHashSet(), bonuses.Select(b => b.transform.position).ToHashSet());

        GameObject scoreBonus = bonuses.First(b => b.GetComponent<BonusScore>() != null);
        Tap(scene, scoreBonus);
        // A bonus scores nothing when tapped at once, only after a quarter second has passed.
        Assert.Equal(0, game.score);
        scene.Run(0.25);
        Tap(scene, scoreBonus);
        // A hit's point plus level 3 times stage 1.
        Assert.Equal(1 + 3, game.score);

        float time = game.time, interval = game.newspawnczas;
        Tap(scene, bonuses.First(b => b.GetComponent<BonusTime>() != null));
        Assert.Equal(time + interval + game.timedown, game.time, 4);
    }

    [Fact]
    public void ReachedMissionIsRewardedOnceAndReplaced()
    {
        var (scene, _) = Load(("missionnumber", 1), ("missionscore", 2), ("OldMission", 1), ("czas", 5));
        PlayTwoTapRound(scene);
        Assert.Equal(1, PlayerPrefs.GetFloat("check", 0));
        Assert.Equal(6, PlayerPrefs.GetFloat("czas", 0));
        Assert.Equal(2, PlayerPrefs.GetFloat("missionnumber", 0));

        // A combo mission is met; the stage and score missions that may replace it are met too,
        // but only count in a later game.
        (scene, GameController game) = Load(("missionnumber", 3), ("missionscore", 2), ("OldMission", 3), ("czas", 5));
        game.stagemin = game.stagemax = 1;
        PlayTwoTapRound(scene);
        // The saved czas is the same 6 as after the first round, so no reward came in this one.
        Assert.Equal(6, PlayerPrefs.GetFloat("czas", 0));

        // Waits out the countdown, taps, waits a tenth for the next target, taps again, then runs
        // until the round ends.
        static void PlayTwoTapRound(SceneRunner scene)
        {
            scene.Run(3.5);
            Tap(scene, GameObject.FindWithTag("Point"));
            scene.Run(0.1);
            Tap(scene, GameObject.FindWithTag("Point"));
            scene.Run(3600);
        }
    }
}
