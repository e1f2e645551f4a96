using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The enemies attack. The bundle's object factory hands each monster its targets (the
    // team), the rebels' AI tree moves them into their skill's range and casts it, and the
    // skill rows give the range, the damage and the critical factor.
    public class EnemyAttackTests
    {
        // The demo battle of stage 1-1, played as the host plays it, with the demo hero's HP.
        static List<string> Battle11(int heroHp, out string end)
        {
            List<string> lines = new List<string>();
            BattleScene.Build("1-1");
            EngineLoop.LoadScene(BattleScene.Level);
            DemoData.HeroHp = heroHp;
            end = BattleScene.Play(60f, lines.Add);
            return lines;
        }

        [Fact]
        public void RebelsHitTheHeroInTheBattleStartAndAWeakerHeroDies()
        {
            BattleStartTests.InGame(() =>
            {
                string end;
                List<string> lines = Battle11(1000, out end);
                string log = string.Join("\n", lines) + "\n" + string.Join("\n", EngineLoop.LoggedErrors);
                Assert.True(end == BattleScene.Cleared && EngineLoop.LoggedErrors.Count == 0, log);
                // attack 20 against the hero's armour 10: 20 * 550 / (10 + 550)
                Assert.Contains(lines, l => l.StartsWith("hero hit by enemy Rebel 10101001 at ") && l.Contains(" for 19: "));
                Assert.Contains(lines, l => l.StartsWith("hero hit by enemy RebelBazooka 10101002 at ") && l.Contains(" for 39: "));
            });
            BattleStartTests.InGame(() =>
            {
                string end;
                List<string> lines = Battle11(30, out end);
                string log = string.Join("\n", lines) + "\n" + string.Join("\n", EngineLoop.LoggedErrors);
                Assert.True(end == BattleScene.HeroDied, log);
                // its tree's Die plays its death clip, its death sound and the Fail sound
                BattleStartTests.InOrder(lines, log, "hero at (100, 1), HP 30/30", "hero dies: plays Stand", "sound: e_pc_men_death", "sound: e_Mission_failed");
            });
        }

        [Fact]
        public void SurvivalRebelsShootItsHeroUntilItDiesAndTheSurvivalFails()
        {
            BattleStartTests.InGame(() =>
            {
                // the survival's own hero card, weaker
                LuaScriptMgr.Instance.DoString("require('Data/SurvivalData').hero.hp = 30");
                List<string> lines = new List<string>();
                SurvivalScene.Build();
                EngineLoop.LoadScene(SurvivalScene.Level);
                string end = SurvivalScene.Play(60f, lines.Add);

                string log = string.Join("\n", lines) + "\n" + string.Join("\n", EngineLoop.LoggedErrors);
                Assert.True(end == SurvivalScene.Lost && EngineLoop.LoggedErrors.Count == 0, log);
                BattleStartTests.InOrder(lines, log, "hero at (100, 1), HP 30/30", "hero hit by an enemy for 19: HP 30 -> 11, HP bar 0.37",
                    "hero hit by an enemy for 19: HP 11 -> -8", "survival failed");
                // the first rebel turns back to the hero after the walk that follows its shot and
                // shoots it again: the hero falls in the first stage
                int stage2 = lines.IndexOf("wave label \"1 Wave / 2 Stage\"");
                Assert.True(stage2 < 0 || lines.IndexOf("hero hit by an enemy for 19: HP 11 -> -8") < stage2, log);
            });
        }

        private class UnitInfo : MSUnitInfo
        {
            public float critRate;
            public override double GetBaseMaxHp() { return 1000; }
            public override double GetBaseAttack() { return 200; }
            public override float GetBaseCritPro() { return critRate; }
        }

        [Fact]
        public void ACriticalHitDealsItsSkillsCriticalFactor()
        {
            BattleStartTests.InGame(() =>
            {
                SkillTable.Clear();
                UnitInfo caster = new UnitInfo();
                caster.Init(null, UnitType.Monster, AttrUnit.Instance.kAttrs, new ResAttrData());
                UnitInfo target = new UnitInfo();
                target.Init(null, UnitType.Hero, AttrUnit.Instance.kAttrs, new ResAttrData());
                SkillAction shot = caster.SetSkill(101).Actions[0];

                Damage normal = new Damage();
                normal.Init(caster, target);
                normal.Calc(shot);
                // a crit rate of 10000 (all hits critical), as an arena card may have
                caster.critRate = 10000;
                caster.RefreshAttr();
                Damage critical = new Damage();
                critical.Init(caster, target);
                critical.Calc(shot);

                Assert.False(normal.IsCritical);
                Assert.True(critical.IsCritical);
                Assert.True(normal.Value > 0);
                Assert.Equal((int)(normal.Value * 1.5f), critical.Value);
                SkillTable.Clear();
            });
        }
    }
}
