// Does the engine's part for the game's scripts on the stand-in in stubs/UnityEngine: loads the
// game's scene and passes a player's commands to it, one a line from standard input:
//   tap      taps the current "Point" target, then lets 0.1 s pass
//   bonus    taps a bonus target, then lets 0.1 s pass
//   wait S   lets S seconds of game time pass
// After each it prints the HUD, and during waits each time it changes. At the end of the input
// the round runs to its end.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

SceneRunner scene = GameScene.Load();
GameController game = GameObject.FindWithTag("GameController").GetComponent<GameController>();
Transform looker = scene.Objects.Find(o => o.GetComponent<LookAtPlayer>() != null).transform;
string shown = null;
int lines = 0;
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    string command = words.Length > 0 ? words[0] : "";
    int linesBefore = lines;
    if (command == "tap" || command == "bonus")
    {
        GameObject target = command == "tap" ? GameObject.FindWithTag("Point") : scene.Objects.Find(
            o => o.GetComponent<BonusScore>() != null || o.GetComponent<BonusTime>() != null);
        if (target == null)
        {
            Console.WriteLine("nothing to tap");
            continue;
        }
        // A tap takes a frame, and the tenth of a second after it lets a next target come.
        scene.Frame(() => target.SendMessage("OnMouseDown"));
        Show(false);
        scene.Run(0.1, () => Show(false));
    }
    else if (command == "wait" && words.Length == 2
             && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds))
    {
        scene.Run(seconds, () => Show(false));
    }
    else
    {
        Console.WriteLine("unknown");
        continue;
    }
    if (lines == linesBefore)
    {
        Show(true);
    }
}
scene.Run(3600, () => Show(false));
Console.WriteLine($"scene {scene.LoadedScene}");
Console.Write(File.ReadAllText("PlayerPrefs.txt"));

// Prints the HUD, the target's spot and the LookAtPlayer object's facing, when they have changed or when always.
void Show(bool always)
{
    string Hud(Text text) => text.text?.Trim();
    GameObject point = GameObject.FindWithTag("Point");
    string state = $"countdown {Hud(game.odliczacText)} | time {Hud(game.timeText)} | score {Hud(game.scoreText)}"
        + $" | stage {Hud(game.stageText)} | combo {Hud(game.comboText)} | {Hud(game.stageuoText)} | {Hud(game.koniecText)}"
        + $" | target {point?.transform.position.ToString() ?? "none"} | facing {looker.forward}";
    if (always || state != shown)
    {
        Console.WriteLine($"{scene.GameTime,6:F2}s {state}");
        shown = state;
        lines++;
    }
}

public static class GameScene
{
    /// <summary>Builds the game's scene as the engine's scene file holds it, and loads it.</summary>
    public static SceneRunner Load()
    {
        var controllerObject = new GameObject("GameController") { tag = "GameController" };
        controllerObject.AddComponent<AudioSource>();
        GameController game = controllerObject.AddComponent<GameController>();
        var scene = new SceneRunner(controllerObject,
            new GameObject("Main Camera") { tag = "MainCamera", transform = { position = new Vector3(0, 1, -10) } },
            new GameObject("StageEfekt") { tag = "StageEfekt", transform = { position = new Vector3(0, 3, 5) } },
            new GameObject("Gun") { transform = { position = new Vector3(0, -1, -5) } });
        scene.Objects.Last().AddComponent<LookAtPlayer>();
        Text Hud(string name)
        {
            var hud = new GameObject(name);
            scene.Objects.Add(hud);
            return hud.AddComponent<Text>();
        }
        game.scoreText = Hud("Score");
        game.timeText = Hud("Time");
        game.comboText = Hud("Combo");
        game.koniecText = Hud("GameOver");
        game.odliczacText = Hud("Countdown");
        game.stageuoText = Hud("StageUp");
        game.stageText = Hud("Stage");
        game.boomclip = controllerObject.AddComponent<AudioSource>();
        game.stageupclip = controllerObject.AddComponent<AudioSource>();
        game.czasstartowy = controllerObject.AddComponent<AudioSource>();
        game.startshoot = controllerObject.AddComponent<AudioSource>();
        game.prefab = new GameObject("Point") { tag = "Point" };
        game.prefab.AddComponent<Point>().krewefekt = new GameObject("krewefekt");
        game.BonusTime = new GameObject("BonusTime");
        game.BonusTime.AddComponent<BonusTime>().krewefekt = new GameObject("krewefekt");
        game.BonusTime.AddComponent<AudioSource>();
        game.BonusScore = new GameObject("BonusScore");
        game.BonusScore.AddComponent<BonusScore>().krewefekt = new GameObject("krewefekt");
        game.BonusScore.AddComponent<AudioSource>();
        game.krew = new GameObject("krew");
        game.explo = new GameObject("explo");
        game.efektStage = new GameObject("efektStage");
        return scene;
    }
}
