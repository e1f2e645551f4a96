using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The battle start, as the host runs it after entering the game: the demo battle
    // scene (BattleScene) loads stage 1-1, the bundle's GamePlay sets the battle going, and the
    // player, on the battle screen only, plays it to the mission's clear.
    public class BattleStartTests
    {
        // A mode's start as the host runs it once in the game, for this file and the other modes'
        // start tests: the bundle started, the test, then what the modes leave behind put back.
        internal static void InGame(Action test)
        {
            EngineLoop.Reset();
            // the stages' monsters and their attribute rows load anew, as other tests clear or fill
            // the attribute table alone
            MonsterTable.Clear();
            AttrDataTable.Clear();
            LuaScriptMgr lua = new LuaScriptMgr();
            GFacade.Instance.AddManager("LuaScriptMgr", lua);
            try
            {
                lua.Start();
                test();
            }
            finally
            {
                Battle.Instance.Pause();
                Battle.Instance.Clear();
                BattleTeamManager.GetInstance.FightTeam.Clear();
                InstanceDataManager.GetInstance.SelectInstanceInfo = null;
                InstanceManager.GetInstance.GameState = GameStateType.None;
                PvpInfoManager.GetInstance.ListPVPTeam.Clear();
                PvpInfoManager.GetInstance.ListPVPEnemy.Clear();
                DemoData.useDemoData = false;
                GFacade.Instance.AddManager("LuaScriptMgr", null);
                EngineLoop.Reset();
                lua.Destroy();
            }
        }

        // Each of the steps among the lines, in their order.
        internal static void InOrder(List<string> lines, string log, params string[] steps)
        {
            int step = 0;
            foreach (string expected in steps)
            {
                step = lines.IndexOf(expected, step);
                Assert.True(step >= 0, expected + " missing or out of order:\n" + log);
            }
        }

        [Fact]
        public void DemoBattleOfStage11IsPlayedOnTheBattleScreenToTheMissionClear()
        {
            InGame(() =>
            {
                List<string> lines = new List<string>();
                BattleScene.Build("1-1");
                EngineLoop.LoadScene(BattleScene.Level);
                string end = BattleScene.Play(60f, lines.Add);

                string log = string.Join("\n", lines) + "\n" + string.Join("\n", EngineLoop.LoggedErrors);
                Assert.True(end == BattleScene.Cleared && EngineLoop.LoggedErrors.Count == 0, log);
                Assert.Contains("hero jumps", lines);
                InOrder(lines, log, "hero boards the slug", "hero leaves the slug", "prisoner Prisoner at (400, 1) is freed",
                    "enemy Rebel 10101001 dies", "drop HeavyMachineGun at (750, 1)", "hero picks up HeavyMachineGun",
                    "enemy RebelBazooka 10101002 dies", "mission clear", "battle ends: Clear");
                // Each bullet takes off the hero's attack scaled by the damage formula's level
                // constant: attack * (level * 50 + 500) / (armor + level * 50 + 500), armor 0 here.
                Assert.Equal(3, lines.FindAll(l => l.StartsWith("enemy Rebel 10101001 HP") && l.Contains("(hit for 100)")).Count);
                // The heavy machine gun picked up before it shoots at 1.5 times that.
                Assert.Equal(3, lines.FindAll(l => l.StartsWith("enemy RebelBazooka 10101002 HP") && l.Contains("(hit for 150)")).Count);
            });
        }
    }
}
