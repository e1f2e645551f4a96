using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // A boss stage, as the host runs it: the stage loader places the zone of the stage's
    // boss, the hero walks in, the boss appears with its warning screen and music and fights with
    // its script's patterns and summons until the hero's shots kill it and the mission is cleared.
    public class BossStageTests
    {
        [Fact]
        public void HugeHermitOfStage110AppearsFightsAndDiesToTheMissionClear()
        {
            BattleStartTests.InGame(() =>
            {
                List<string> lines = new List<string>();
                BattleScene.Build("1-10");
                EngineLoop.LoadScene(BattleScene.Level);
                string end = BattleScene.Play(90f, lines.Add);

                string log = string.Join("\n", lines) + "\n" + string.Join("\n", EngineLoop.LoggedErrors);
                Assert.True(end == BattleScene.Cleared && EngineLoop.LoggedErrors.Count == 0, log);
                BattleStartTests.InOrder(lines, log, "boss HugeHermit waits in its zone Boss_HugeHermit_Zone at (1800, 60)",
                    "boss warning screen shown", "boss HugeHermit Appear at (1800, 60)", "boss warning screen hidden", "music boss_bgm",
                    "boss HugeHermit plays Attack_F", "mission clear", "battle ends: Clear");
                // its first summon, once its HP is below half, and its attacks' hits on the hero
                Assert.Contains(lines, l => l.StartsWith("enemy Rebel 10110001 at"));
                Assert.Contains(lines, l => l.StartsWith("hero at") && !l.EndsWith("HP 1000/1000"));
                // the hero's shots take 100 each off its 2400 HP, to its death before the clear
                List<string> boss = lines.FindAll(l => l.StartsWith("enemy HugeHermit "));
                Assert.Equal(24, boss.FindAll(l => l.EndsWith("(hit for 100)")).Count);
                Assert.True(boss[boss.Count - 1].EndsWith(" dies") && lines.IndexOf(boss[boss.Count - 1]) < lines.IndexOf("mission clear"), log);
            });
        }

        [Fact]
        public void AporkalypsesHelperComesInAfterTheTeamAndShootsTheHero()
        {
            BattleStartTests.InGame(() =>
            {
                List<string> lines = new List<string>();
                BattleScene.Build("5-10");
                EngineLoop.LoadScene(BattleScene.Level);
                string end = BattleScene.Play(90f, lines.Add);

                string log = string.Join("\n", lines) + "\n" + string.Join("\n", EngineLoop.LoggedErrors);
                Assert.True(end == BattleScene.Cleared && EngineLoop.LoggedErrors.Count == 0, log);
                // its helper, made by the boss's spawner (not one of GamePlay's waves), hidden until 2 s after it appears
                BattleStartTests.InOrder(lines, log, "battle started in sector 1, the stick and buttons drive the hero",
                    "enemy Rebel 10510001 at (1300, 0) in sector 1, HP 200", "mission clear");
                Assert.Contains(lines, l => l.StartsWith("enemy Rebel 10510001 moves up to "));
                Assert.Contains(lines, l => l.StartsWith("hero hit by enemy Rebel 10510001 at ") && l.Contains(" for 19: "));
                // shot dead, it is revived by the boss's spawn cycle, once, and shoots the hero again
                int died = lines.IndexOf("enemy Rebel 10510001 dies");
                Assert.True(died >= 0 && lines.FindLastIndex(l => l.StartsWith("hero hit by enemy Rebel 10510001 at ")) > died, log);
                Assert.DoesNotContain(lines, l => l.StartsWith("enemy Rebel 10510001 HP ") && l.Contains("(hit for -"));
            });
        }

        [Fact]
        public void IronNokanasChargeEndsAtTheArenasEdgeAndTheBossGoesBack()
        {
            BattleStartTests.InGame(() =>
            {
                // shown as its trigger shows it, then charged as its close attack starts
                IronNokanaNew boss = ShownBoss<IronNokanaNew>("4-10");
                StartPattern(boss, "Start_CloseAttack");
                Assert.Equal(MSBossBaseNew.State.CloseAttack, boss._state);

                // its finisher, played once at the edge, sends it back
                Assert.True(BattleScene.Until(20f, () => boss._state != MSBossBaseNew.State.CloseAttack, () => { }),
                    "still charging at " + boss.transform.position + "\n" + string.Join("\n", EngineLoop.LoggedErrors));
            });
        }

        [Fact]
        public void ZgoksBombardmentIsOverOnceItEnds()
        {
            BattleStartTests.InGame(() =>
            {
                ZgokNew boss = ShownBoss<ZgokNew>("3-10");
                // the hero steps where the bombardment falls; its hits counted
                int hits = 0;
                foreach (GameObject range in boss.Attack2DamegeRange)
                {
                    TriggerBox box = range.GetComponent<TriggerBox>();
                    TriggerBox.OnDamage damage = box.TriggerDamage;
                    box.TriggerDamage = () => { hits++; damage(); };
                }
                StartPattern(boss, "Start_Pattern_2");
                BattleScene.Until(2f, () => boss.Attack2DamegeRange[1].activeSelf, () => { });
                Transform hero = Battle.Instance.MainHero.transform;
                Vector3 place = new Vector3(boss.Attack2Dummy.transform.position.x, 1f, hero.position.z);
                hero.position = place;
                BattleScene.Until(5f, () => boss._state != MSBossBaseNew.State.Attack2, () => { });
                int hit = hits;
                Assert.True(hit > 0);

                // once it has ended, stepping out and back in is no hit
                hero.position = place - new Vector3(1000f, 0f, 0f);
                BattleScene.Until(0.5f, () => false, () => { });
                hero.position = place;
                BattleScene.Until(0.5f, () => false, () => { });
                Assert.Equal(hit, hits);
            });
        }

        [Fact]
        public void ZgoksChargeAtItsPlaceEndsOnce()
        {
            BattleStartTests.InGame(() =>
            {
                ZgokNew boss = ShownBoss<ZgokNew>("3-10");
                // the hero stands right at the boss, which charges where it stands: its slam, then back
                Transform hero = Battle.Instance.MainHero.transform;
                hero.position = new Vector3(boss.transform.position.x, 1f, hero.position.z);
                StartPattern(boss, "Start_Pattern_4");
                Assert.True(BattleScene.Until(5f, () => boss._state != MSBossBaseNew.State.Attack4, () => { }),
                    "still slamming at " + boss.transform.position);
            });
        }

        [Fact]
        public void RedPanthersBlastMarksTheGroundOfAHeroFarBelow()
        {
            BattleStartTests.InGame(() =>
            {
                RedPantherMK2New boss = ShownBoss<RedPantherMK2New>("2-10");
                // the hero stands on ground whose top is at y -300, below the arena's
                Transform hero = Battle.Instance.MainHero.transform;
                GameObject ground = new GameObject("LowGround");
                ground.tag = "Ground";
                ground.layer = LayerMask.NameToLayer("DetectRayGround");
                ground.AddComponent<BoxCollider>().size = new Vector3(2000, 20, 100);
                ground.transform.position = new Vector3(hero.position.x, -310f, hero.position.z);
                hero.position = new Vector3(hero.position.x, -299f, hero.position.z);
                StartPattern(boss, "Start_Pattern_2");
                Assert.True(boss.m_EffectTargeting.gameObject.activeSelf);
                Assert.Equal(-300f, boss.m_EffectTargeting.transform.position.y, 3);
            });
        }

        // The boss of a boss stage, shown as its trigger shows it, once it stands or searches.
        private static T ShownBoss<T>(string stage) where T : MSBossBaseNew
        {
            BattleScene.Build(stage);
            EngineLoop.LoadScene(BattleScene.Level);
            BattleScene.Until(3f, () => Object.FindObjectOfType<T>() != null && Battle.Instance.IsRunning, () => { });
            T boss = Object.FindObjectOfType<T>();
            boss.BossEffectShow();
            BattleScene.Until(10f, () => boss._state == MSBossBaseNew.State.Idle || boss._state == MSBossBaseNew.State.Search, () => { });
            return boss;
        }

        // Starts one of the boss's attack patterns, as its own pattern choice does.
        private static void StartPattern(MSBossBaseNew boss, string pattern)
        {
            boss.GetType().GetMethod(pattern, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(boss, null);
        }
    }
}
