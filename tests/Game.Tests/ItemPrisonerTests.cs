/*
 * Runs the stage 1-1 battle and the survival scene through their Play loops, keeps every logged
 * line, and checks the order of events with BattleStartTests.InOrder. The battle test deals its
 * own hit when the first rebel appears, so a later hero line showing more HP than that proves the
 * medkit healed. The survival test follows the moment the clock reaches zero, frame by frame, to
 * measure the time reward. The last test builds a bare unit, adds a buff from the table and checks
 * every IsCan* flag, clearing BuffTable before and after.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Items that take effect and prisoners that are rescued: the item and prisoner trees
    // (AIItem, AIPrisoner), the items' buffs, the buffs' IsCan* columns, and the survival's
    // prisoner with its reward.
    public class ItemPrisonerTests
    {
        [Fact]
        public void PrisonerIsRescuedWithItsMedkitThatHealsTheHurtHeroAndTheHeavyMachineGunChangesTheShots()
        {
            BattleStartTests.InGame(() =>
            {
                List<string> lines = new List<string>();
                BattleScene.Build("1-1");
                EngineLoop.LoadScene(BattleScene.Level);
                int hurt = 0;
                string end = BattleScene.Play(60f, line =>
                {
                    lines.Add(line);
                    // the first rebel hurts the hero once it comes
                    if (line.StartsWith("enemy Rebel 10101001 at"))
                    {
                        HeroObject hero = Battle.Instance.MainHero;
                        MSUnitObject rebel = Battle.Instance.GetUnits(FactionType.B, UnitType.Monster)[0];
                        Damage damage = new Damage();
                        damage.Init(rebel.GetUnitInfo(), hero.GetUnitInfo());
                        // This Calc takes a float, not a skill action; the hit is applied straight
                        // through HandleDamage, outside the AI.
                        damage.Calc(3f);
                        hero.HandleDamage(rebel, damage);
                        // The HP right after the injected hit; the end assert needs it below 1000.
                        hurt = hero.GetHp();
                    }
                });

                string log = string.Join("\n", lines) + "\n" + string.Join("\n", EngineLoop.LoggedErrors);
                Assert.True(end == BattleScene.Cleared && EngineLoop.LoggedErrors.Count == 0 && hurt < 1000, log);
                BattleStartTests.InOrder(lines, log, "prisoner Prisoner at (400, 1) is freed", "prisoner Prisoner at (400, 1) is rescued",
                    "drop Medkit at (450, 1)", "hero picks up Medkit", "prisoner Prisoner escapes from (400, 1)",
                    "hero's main skill 101 -> 105 (HeavyMachineGun, HP Enemy 15000 0)", "hero picks up HeavyMachineGun",
                    "enemy RebelBazooka 10101002 HP 500 -> 350 (hit for 150)", "mission clear");
                // the medkit's buff heals the hurt hero a second after it is picked up
                int picked = lines.IndexOf("hero picks up Medkit");
                // For "hero at (100, 1), HP 30/30", the text after the last "HP " is "30/30", and
                // splitting on '/' gives 30. The search starts at the pickup line, so a match lies
                // after it.
                Assert.True(lines.FindIndex(picked, l => l.StartsWith("hero at") && int.Parse(l.Substring(l.LastIndexOf("HP ") + 3).Split('/')[0]) > hurt) > 0, log);
            });
        }

        [Fact]
        public void SurvivalPrisonerShotFreeIsReleasedWithItsReward()
        {
            BattleStartTests.InGame(() =>
            {
                List<string> lines = new List<string>();
                SurvivalScene.Build();
                EngineLoop.LoadScene(SurvivalScene.Level);
                // the moment the running clock reaches zero, as it stands at each line and as it
                // stood in an earlier frame
                float frame = -1f, timeOver = 0f, timeOverBefore = 0f, added = 0f;
                string end = SurvivalScene.Play(60f, line =>
                {
                    lines.Add(line);
                    AliveModeTimer timer = AliveModeTimer._instance;
                    if (timer == null) return;
                    if (Time.time > frame)
                    {
                        // Saved only on a frame's first line, so it holds the value from an
                        // earlier frame.
                        timeOverBefore = timeOver;
                        frame = Time.time;
                    }
                    // The time at which the clock reaches zero. With Time.time 10, EndTime 60 and
                    // TimeElapsed 10 this gives 60; after +20 it gives 80, so added is 20.
                    timeOver = Time.time + timer.EndTime - timer.TimeElapsed;
                    if (line == "time added \"+20\"") added = timeOver - timeOverBefore;
                });

                string log = string.Join("\n", lines) + "\n" + string.Join("\n", EngineLoop.LoggedErrors);
                Assert.True(end == SurvivalScene.Won, log);
                // the reward AddTime puts 20 s on the clock
                BattleStartTests.InOrder(lines, log, "prisoner Prisoner at (600, 1)", "prisoner Prisoner released, reward AddTime",
                    "time added \"+20\"", "survival cleared");
                // Compared to one decimal place.
                Assert.Equal(20.0, added, 1);
            });
        }

        /// <summary>
        /// Makes the protected Init callable from the test.
        /// </summary>
        private class Holder : MSUnitObject
        {
            public void Setup(MSUnitInfo info) { Init(info); }
        }

        private class HolderInfo : MSUnitInfo
        {
            /// <summary>
            /// Gives the unit 100 HP, since nothing else in the test sets its base max HP.
            /// </summary>
            public override double GetBaseMaxHp() { return 100; }
        }

        [Fact]
        public void ABuffOfTheTableLeavesItsOwnerFreeToMoveAndAct()
        {
            EngineLoop.Reset();
            BuffTable.Clear();
            HolderInfo info = new HolderInfo();
            info.Init(null, UnitType.Hero, AttrUnit.Instance.kAttrs, new ResAttrData());
            Holder unit = new GameObject("Unit").AddComponent<Holder>();
            unit.Setup(info);
            // Lets the unit run two frames before the buff is added.
            EngineLoop.Run(2);

            Assert.Equal(Err.Ok, unit.AddBuff(1001, 1, unit));
            Assert.True(unit.IsCanMove && unit.IsCanTurn && unit.IsCanJump && unit.IsCanAttack && unit.IsCanSkill);
            // Cleared again so later tests load their own rows.
            BuffTable.Clear();
        }
    }
}
