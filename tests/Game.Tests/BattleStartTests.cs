using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Issue 20: the battle start, as the host runs it after entering the game: the demo battle
    // scene (BattleScene) loads stage 1-1, the bundle's GamePlay sets the battle going, and the
    // player, on the battle screen only, plays it to the mission's clear.
    public class BattleStartTests
    {
        [Fact]
        public void DemoBattleOfStage11IsPlayedOnTheBattleScreenToTheMissionClear()
        {
            EngineLoop.Reset();
            LuaScriptMgr lua = new LuaScriptMgr();
            GFacade.Instance.AddManager("LuaScriptMgr", lua);
            List<string> lines = new List<string>();
            try
            {
                lua.Start();
                BattleScene.Build("1-1");
                EngineLoop.LoadScene(BattleScene.Level);
                string end = BattleScene.Play(60f, lines.Add);

                string log = string.Join("\n", lines) + "\n" + string.Join("\n", EngineLoop.LoggedErrors);
                Assert.True(end == BattleScene.Cleared && EngineLoop.LoggedErrors.Count == 0, log);
                int step = 0;
                foreach (string expected in new[] { "hero boards the slug", "hero leaves the slug", "hero jumps", "prisoner Prisoner at (400, 1) is freed",
                    "enemy Rebel 10101001 dies", "drop HeavyMachineGun at (750, 1)", "hero picks up HeavyMachineGun",
                    "enemy RebelBazooka 10101002 dies", "mission clear", "battle ends: Clear" })
                {
                    step = lines.IndexOf(expected, step);
                    Assert.True(step >= 0, expected + " missing or out of order:\n" + log);
                }
                // Each bullet takes off the hero's attack scaled by the damage formula's level
                // constant: attack * (level * 50 + 500) / (armor + level * 50 + 500), armor 0 here.
                Assert.Equal(3, lines.FindAll(l => l.StartsWith("enemy Rebel 10101001 HP") && l.Contains("(hit for 100)")).Count);
                Assert.Equal(5, lines.FindAll(l => l.StartsWith("enemy RebelBazooka 10101002 HP") && l.Contains("(hit for 100)")).Count);
            }
            finally
            {
                Battle.Instance.Pause();
                Battle.Instance.Clear();
                BattleTeamManager.GetInstance.FightTeam.Clear();
                InstanceDataManager.GetInstance.SelectInstanceInfo = null;
                DemoData.useDemoData = false;
                GFacade.Instance.AddManager("LuaScriptMgr", null);
                EngineLoop.Reset();
                lua.Destroy();
            }
        }
    }
}
