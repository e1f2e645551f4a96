using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The wave mode's start, as the host runs it with --battle=wave: the wave scene
    // (WaveScene, the wave manager and its HUD) with the demo battle of the wave stage added, the
    // bundle's GamePlay sets the battle going, the mission start lets the first wave out and the
    // next follows once it is dead; the player, on the battle screen only, plays it to the change
    // to the second wave.
    public class WaveStartTests
    {
        [Fact]
        public void WaveStageRunsItsFirstWaveThenTheNextOnTheHud()
        {
            BattleStartTests.InGame(() =>
            {
                List<string> lines = new List<string>();
                WaveScene.Build();
                WaveScene.Load();
                string end = WaveScene.Play(20f, lines.Add, 2);

                string log = string.Join("\n", lines) + "\n" + string.Join("\n", EngineLoop.LoggedErrors);
                Assert.True(end == "第2/3波" && EngineLoop.LoggedErrors.Count == 0, log);
                BattleStartTests.InOrder(lines, log, "HUD caption: Enemies left", "HUD wave warning: Wave 1/3", "HUD wave: 第1/3波",
                    "enemy Rebel 10190001 comes at (700, 0), HP 200", "HUD kill counter: 0/2", "HUD kill counter: 1/2",
                    "enemy Rebel 10190001 dies", "HUD kill counter: 2/2", "enemy Rebel 10190002 dies", "HUD wave warning: Wave 2/3", "HUD wave: 第2/3波");
            });
        }
    }
}
