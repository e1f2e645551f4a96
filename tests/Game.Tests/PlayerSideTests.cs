using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The player's side on the battle screen, as the host plays stage 1-1: the slug's AI
    // tree casts its gun when its controller puts it in the Skill state, the battle screen's skill
    // slots get the boarded slug's skills from the bundle's BattleUIManager and cast them with their
    // cool-down, and the hero turned left aims left and hits an enemy on its left; with the fire
    // button held, as its gun's shot (SkillData's IsMove and IsTurn) lets it turn while it shoots.
    public class PlayerSideTests
    {
        // The host's play of stage 1-1 (the lines it prints), once for the tests here.
        static List<string> lines;
        static string log;

        static List<string> Played()
        {
            if (lines != null) return lines;
            BattleStartTests.InGame(() =>
            {
                List<string> played = new List<string>();
                BattleScene.Build("1-1");
                EngineLoop.LoadScene(BattleScene.Level);
                string end = BattleScene.Play(60f, played.Add);
                log = string.Join("\n", played) + "\n" + string.Join("\n", EngineLoop.LoggedErrors);
                Assert.True(end == BattleScene.Cleared && EngineLoop.LoggedErrors.Count == 0, log);
                lines = played;
            });
            return lines;
        }

        [Fact]
        public void SlugBoardedFiresItsGunAndHitsTheEnemyAhead()
        {
            BattleStartTests.InOrder(Played(), log, "hero boards the slug", "slug fires its gun SV001_Gun",
                "enemy Rebel 10101003 HP 300 -> 150 (hit for 150)", "enemy Rebel 10101003 dies", "hero leaves the slug");
        }

        [Fact]
        public void SkillSlotPressedInTheSlugCastsItsSkillWithItsCoolDown()
        {
            BattleStartTests.InOrder(Played(), log, "hero boards the slug",
                "skill slot 1 pressed: the slug casts Bomb (cool-down 2 s), the slot counts 2", "skill slot 1 ready again", "hero leaves the slug");
        }

        [Fact]
        public void HeroTurnedLeftWithFireHeldAimsLeftAndHitsTheEnemyOnItsLeft()
        {
            BattleStartTests.InOrder(Played(), log, "hero leaves the slug", "hero turns left at enemy Rebel 10101004, aim 180 deg",
                "enemy Rebel 10101004 HP 300 -> 200 (hit for 100)", "enemy Rebel 10101004 dies", "mission clear");
        }
    }
}
