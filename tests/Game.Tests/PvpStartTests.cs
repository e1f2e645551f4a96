using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The arena's start, as the host runs it with --battle=pvp: the player challenges,
    // the bundle's PvpPlay hands Util.PVPStart the rival's team and loads the arena scene
    // (PvpScene), whose loader object puts both teams on their floors and starts the count-down;
    // the fighters fight on their own to the first fallen floor and the result.
    public class PvpStartTests
    {
        [Fact]
        public void ArenaChallengeFightsFromTheCountDownThroughAFallenFloorToTheResult()
        {
            BattleStartTests.InGame(() =>
            {
                List<string> lines = new List<string>();
                PvpScene.Build();
                string end = PvpScene.Play(30f, lines.Add);

                string log = string.Join("\n", lines) + "\n" + string.Join("\n", EngineLoop.LoggedErrors);
                Assert.True(end == PvpScene.Won && EngineLoop.LoggedErrors.Count == 0, log);
                // Places 0, 2 and 4 stand on floor 1, the others on floor 2, on both sides.
                foreach (string fighter in new[] { "blue hero Marco at place 0 on floor 1, HP 900/900", "red hero Marco at place 0 on floor 1, HP 600/600",
                    "blue slug SV001 at place 1 on floor 2, HP 1800/1800", "red slug SV001 at place 1 on floor 2, HP 1500/1500" })
                {
                    Assert.True(lines.Contains(fighter), fighter + " missing:\n" + log);
                }
                BattleStartTests.InOrder(lines, log, "count-down 2", "count-down 1", "count-down 0: fight",
                    "tip: The rival's upper floor is down: your team is boosted", "red slug SV001 dies",
                    "red hero Marco dies", "the arena ends: won", "result handed to PVPInfoManager.requestChallengeResult: 1");
                // Both teams are hit, each shot for its shooter's damage of 100.
                Assert.Contains("blue hero Marco HP 900 -> 800 (hit for 100)", lines);
                Assert.Contains("red slug SV001 HP 1500 -> 1400 (hit for 100)", lines);
            });
        }

        // The slug set bonuses of the player's arena team and of the normal team: a listener of
        // "OnUpdateSlugSetEffect" reads the applied sets of the update that tells it.
        [Fact]
        public void SetEffectListenersReadTheSetsOfTheUpdateThatTellsThem()
        {
            List<MSSlugInfo> slugs = GameDataManager.GetInstance.slugInfos;
            List<SlugSetEffectInfo> sets = GameDataManager.GetInstance.slugSetEffectList;
            GameDataManager.GetInstance.slugInfos = new List<MSSlugInfo> { new MSSlugInfo { SlugIndex = 102001, Quality = 3 } };
            GameDataManager.GetInstance.slugSetEffectList = new List<SlugSetEffectInfo> { new SlugSetEffectInfo { SetIndex = 1, SlugGrade = 3, SetNeedCount = 1, BuffType1 = 2, BuffAmount1 = 10 } };
            PvpInfoManager.GetInstance.ListPVPTeam.Add(new PvpTeamInfo { SlugInfo = new BagSlugInfo { configId = 102001 } });
            List<int> applied = new List<int>();
            GCallback onUpdate = () => applied.Add(SlugSetEffectManager.Instance.AppliedSlugGradeSetEffectList.Count);
            GMessenger.AddListener("OnUpdateSlugSetEffect", onUpdate);
            try
            {
                // The arena team's grade-3 slug makes set 1; the normal team has no slug.
                SlugSetEffectManager.Instance.UpdatePVPSlugSetEffect();
                SlugSetEffectManager.Instance.UpdateSlugSetEffect(0);
                Assert.Equal(new List<int> { 1, 0 }, applied);
            }
            finally
            {
                GMessenger.RemoveListener("OnUpdateSlugSetEffect", onUpdate);
                PvpInfoManager.GetInstance.ListPVPTeam.Clear();
                GameDataManager.GetInstance.slugInfos = slugs;
                GameDataManager.GetInstance.slugSetEffectList = sets;
            }
        }

        // The rival's hero reads the rival's defence, as its other stats: at 550 the
        // player's shots on it are halved, while the rival's on the player's hero are not.
        [Fact]
        public void RivalHerosDefenceHalvesThePlayersHitsOnIt()
        {
            BattleStartTests.InGame(() =>
            {
                LuaScriptMgr.Instance.DoString("require('Data/PvpRival').cardList[1].cardDefence = 550");
                List<string> lines = new List<string>();
                PvpScene.Build();
                PvpScene.Play(10f, lines.Add);

                Assert.Contains("red hero Marco HP 600 -> 550 (hit for 50)", lines);
                Assert.Contains("blue hero Marco HP 900 -> 800 (hit for 100)", lines);
            });
        }

        // The rival's card stats come as invariant text ("40.5"); a comma decimal device reads
        // them the same, not as 405.
        [Fact]
        public void RivalCardsDecimalStatsReadTheSameUnderACommaLocale()
        {
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
            try
            {
                System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                PvpInfoManager.GetInstance.ListPVPEnemy.Add(new PvpTeamInfo { SlugInfo = new BagSlugInfo { configId = 102001, damage = 40.5f } });
                PvpInfoManager.GetInstance.ListPVPEnemy.Add(new PvpTeamInfo { IsHero = true, HeroInfo = new BagHeroInfo { crit = 1.5f } });
                Assert.Equal(40.5, new SlugInfo { Res = new ResSlug { SlugIndex = 102001 }, FactionType = FactionType.B }.GetBaseAttack());
                Assert.Equal(1.5f, new HeroInfo { FactionType = FactionType.B }.GetBaseCrit());
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
                PvpInfoManager.GetInstance.ListPVPEnemy.Clear();
            }
        }
    }
}
