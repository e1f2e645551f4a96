using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The survival's start, as the host runs it after entering the game: the survival
    // scene (SurvivalScene) loads, the bundle's SurvivalPlay does the data load and sends
    // "SurvivalDataLoad", AliveModeManager makes the first phase's map and the hero, and the
    // player, on the HUD only, plays its waves through the phase change to the clear.
    public class SurvivalStartTests
    {
        [Fact]
        public void SurvivalIsPlayedOnTheHudThroughThePhaseChangeToTheClear()
        {
            BattleStartTests.InGame(() =>
            {
                List<string> lines = new List<string>();
                SurvivalScene.Build();
                EngineLoop.LoadScene(SurvivalScene.Level);
                string end = SurvivalScene.Play(60f, lines.Add);

                string log = string.Join("\n", lines) + "\n" + string.Join("\n", EngineLoop.LoggedErrors);
                Assert.True(end == SurvivalScene.Won && EngineLoop.LoggedErrors.Count == 0, log);
                // Each kill is scored and the stage's last one starts the next stage; the wave's
                // last stage ends the phase, and the last phase's end is the clear.
                BattleStartTests.InOrder(lines, log, "phase 1", "wave label \"1 Wave / 1 Stage\"", "the hero takes the stick and the buttons",
                    "enemy Rebel 90101001 dies", "wave label \"1 Wave / 2 Stage\"", "stage banner \"2 STAGE\"",
                    "enemy Rebel 90101001 dies", "enemy Rebel 90101001 dies", "loading panel shown", "phase 2",
                    "wave label \"2 Wave / 1 Stage\"", "stage banner \"6 STAGE\"", "enemy RebelBazooka 90101002 dies", "survival cleared");
                // phase 2's bazooka rebel, a reused enemy, shoots from the weapon it kept and hits the hero
                Assert.Contains(lines, l => l.StartsWith("hero hit by an enemy for 39: "));
                // the bullets that missed went back to their pool
                Assert.Empty(PathologicalGames.PoolManager.Pools["MSBullet"]);
            });
        }
    }
}
