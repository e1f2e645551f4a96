// The host's part once in the game, when a setting names a stage:
//   --battle=STAGE       BATTLE_STAGE   loads the demo battle scene (BattleScene) with that stage,
//                                       e.g. 1-1, and plays it; wave, defence, pvp and survival
//                                       load those modes' scenes instead
// The scene's GameDemo holds the stage and the demo team; the stage loader builds the stage from
// its data (Assets/Resources/StageXmlData) and the Lua bundle's GamePlay sets the battle going.
// The host then plays the player's part on the battle screen only and prints each step: the
// hero's position and HP, the enemies' HP and deaths, the prisoner, the drop and its pick-up, the
// mission's clear or failure and the end of the battle. A stage the data does not hold is told
// and nothing is loaded (exit code 1).
using System;
using UnityEngine;

public static partial class Program
{
    static string BattleStage()
    {
        return Setting("battle", "BATTLE_STAGE", null);
    }

    // A step of the battle as the host prints it, at the game's time.
    static void PrintStep(string line)
    {
        Console.WriteLine("[" + Time.time.ToString("0.00") + "s] " + line);
    }

    static partial void EnterBattle()
    {
        string stage = BattleStage();
        if (stage == null) return;
        if (stage == "wave")
        {
            Console.WriteLine("host: loading the wave scene with stage " + WaveScene.Stage);
            WaveScene.Build();
            WaveScene.Load();
            string result = WaveScene.Play(90f, PrintStep);
            Console.WriteLine("host: " + (result ?? "the battle did not end in time"));
            if (result != WaveScene.Cleared) exitCode = 1;
            return;
        }
        if (stage == "defence")
        {
            Console.WriteLine("host: loading the defence scene with stage " + WaveScene.Stage);
            DefenceScene.Build();
            DefenceScene.Load();
            string result = DefenceScene.Play(90f, PrintStep);
            Console.WriteLine("host: " + (result ?? "the battle did not end in time"));
            if (result != BattleScene.Cleared) exitCode = 1;
            return;
        }
        if (stage == "pvp")
        {
            Console.WriteLine("host: into the arena (PVP)");
            PvpScene.Build();
            string result = PvpScene.Play(60f, PrintStep);
            Console.WriteLine("host: " + (result == null ? "the arena did not end in time" : "the arena is " + result));
            if (result == null) exitCode = 1;
            return;
        }
        if (stage == "survival")
        {
            Console.WriteLine("host: loading the survival scene");
            SurvivalScene.Build();
            Application.LoadLevel(SurvivalScene.Level);
            string result = SurvivalScene.Play(120f, PrintStep);
            Console.WriteLine("host: " + (result ?? "the survival did not end in time"));
            if (result != SurvivalScene.Won) exitCode = 1;
            return;
        }
        if (!BattleScene.HasStage(stage))
        {
            Console.WriteLine("host: stage " + stage + " is not in the stage data (Assets/Resources/StageXmlData/StageInfo)");
            exitCode = 1;
            return;
        }
        Console.WriteLine("host: loading the battle scene with stage " + stage);
        BattleScene.Build(stage);
        Application.LoadLevel(BattleScene.Level);
        string end = BattleScene.Play(60f, PrintStep);
        Console.WriteLine("host: " + (end ?? "the battle did not end in time"));
        if (end != BattleScene.Cleared) exitCode = 1;
    }
}
