/*
 * Plays whole battles and checks the order of their log lines: stage 1-2 cleared, stage 1-2 failed
 * because its clear time was cut, and the defence scene's enemy count running down. Each battle
 * runs inside BattleStartTests.InGame, and BattleStartTests.InOrder checks that the given lines
 * appear in order among the logged ones. Errors logged by the engine loop are appended to each
 * failure message, so a failing run shows what happened.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The other mission types, as the host runs them with --battle=1-2 and
    // --battle=defence: stage 1-2's missions (the prisoners rescued within the time, the last
    // sector reached) on the clock and the prisoner counter, and the defence scene's
    // enemies-left label counting the wave stage's enemies down.
    public class MissionTypesTests
    {
        /// <summary>
        /// The resource path of stage 1-2's data. The failure test replaces this data and then
        /// restores it.
        /// </summary>
        const string Stage12 = "StageXmlData/EnemyStageInfo/1-2";

        static List<string> PlayStage12(out string end)
        {
            List<string> lines = new List<string>();
            BattleScene.Build("1-2");
            EngineLoop.LoadScene(BattleScene.Level);
            // Plays for at most 60 seconds, adds each log line to the list and returns how the
            // battle ended.
            end = BattleScene.Play(60f, lines.Add);
            return lines;
        }

        [Fact]
        public void Stage12RescuesThePrisonersOnTheClockAndReachesTheLastSector()
        {
            BattleStartTests.InGame(() =>
            {
                string end;
                List<string> lines = PlayStage12(out end);

                string log = string.Join("\n", lines) + "\n" + string.Join("\n", EngineLoop.LoggedErrors);
                Assert.True(end == BattleScene.Cleared && EngineLoop.LoggedErrors.Count == 0, log);
                // The rescues have to interleave with the clock: the first prisoner is freed by
                // 00:44 and the second by 00:40, both before the last enemy dies and the mission
                // clears.
                BattleStartTests.InOrder(lines, log, "clock: 00:44", "prisoners rescued: 0/2", "prisoner Prisoner at (400, 1) is freed",
                    "prisoners rescued: 1/2", "clock: 00:40", "prisoner Prisoner at (1400, 1) is freed", "prisoners rescued: 2/2",
                    "enemy Rebel 10102002 dies", "mission clear", "battle ends: Clear");
            });
        }

        [Fact]
        public void Stage12FailsWhenTheTimeRunsOutBeforeTheRescue()
        {
            TextAsset data = Resources.Load<TextAsset>(Stage12);
            // Cuts the clear time from 45 to 5 seconds, so that the clock runs out after the first
            // rescue but before the second.
            Resources.RegisterAsset(Stage12, new TextAsset(data.text.Replace("MissionClearTime=\"45\"", "MissionClearTime=\"5\"")));
            try
            {
                BattleStartTests.InGame(() =>
                {
                    string end;
                    List<string> lines = PlayStage12(out end);

                    string log = string.Join("\n", lines) + "\n" + string.Join("\n", EngineLoop.LoggedErrors);
                    Assert.True(end == BattleScene.Failed, log);
                    // the failure and the battle's end come in the same frame, once the clock is out
                    BattleStartTests.InOrder(lines, log, "clock: 00:04", "prisoners rescued: 1/2", "clock: 00:00", "mission failed");
                    // The battle end is checked for presence only, because it comes in the same
                    // frame as the failure. The second rescue must never happen.
                    Assert.True(lines.Contains("battle ends: Failed") && !lines.Contains("prisoners rescued: 2/2"), log);
                });
            }
            finally
            {
                // Puts the original data back even when the test fails, so that the other stage
                // 1-2 tests see the 45-second clock.
                Resources.RegisterAsset(Stage12, data);
            }
        }

        [Fact]
        public void DefenceSceneCountsTheWaveStagesEnemiesDownToTheClear()
        {
            BattleStartTests.InGame(() =>
            {
                List<string> lines = new List<string>();
                DefenceScene.Build();
                DefenceScene.Load();
                // Plays for at most 30 seconds; the count has to reach 0 and the mission has to
                // clear within that time.
                string end = DefenceScene.Play(30f, lines.Add);

                string log = string.Join("\n", lines) + "\n" + string.Join("\n", EngineLoop.LoggedErrors);
                Assert.True(end == BattleScene.Cleared && EngineLoop.LoggedErrors.Count == 0, log);
                BattleStartTests.InOrder(lines, log, "enemies left: 5", "enemy Rebel 10190001 dies", "enemies left: 3",
                    "background piece 1 jumps back to 1000", "enemies left: 1", "enemies left: 0", "mission clear", "battle ends: Clear");
            });
        }
    }
}
