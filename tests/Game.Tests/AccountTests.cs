using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Purchases and accounts: the pay path through SDKManager and the platform SDK stand-in.
    public class AccountTests
    {
        [Fact]
        public void PurchaseThroughSdkManagerHandsLuaTheUnpaidAnswer()
        {
            EngineLoop.Reset();
            PlatformSdk.Install("tester");
            var mgr = new LuaScriptMgr();
            try
            {
                mgr.DoString(@"
                    payAnswer = nil
                    SDKManager.Pay('{""ProductId"":""gem60"",""Price"":6}', function(json) payAnswer = json end)");
                // The answer is read only after one frame-loop step, so the Pay callback is
                // expected to have run within that step.
                EngineLoop.Step();
                object[] r = mgr.DoString("return payAnswer");
                Assert.NotNull(r[0]);
                Assert.Contains("\"PayResult\":0", (string)r[0]);
                Assert.Contains("unpaid", (string)r[0]);
            }
            finally
            {
                // Destroying in finally releases the manager even when an assertion above fails.
                mgr.Destroy();
            }
        }

        [Fact]
        public void RivalTeamTakesEachSkillOfItsSkillList()
        {
            EngineLoop.Reset();
            var mgr = new LuaScriptMgr();
            try
            {
                object[] r = mgr.DoString(@"
                    return { hpAddPercent = 2500, cardList = {
                        { cardId = 102001, cardHp = 900, cardLevel = 3,
                          skillInfo = { { skillConfigId = 3001, skillLevel = 2 }, { skillConfigId = 3002, skillLevel = 5 } } } } }");
                PvpInfoManager.GetInstance.SetEnemyTeamData((LuaInterface.LuaTable)r[0]);

                PvpTeamInfo rival = PvpInfoManager.GetInstance.GetEnemySlugInfoByIndex(0);
                Assert.False(rival.IsHero);
                Assert.Equal(900f, rival.SlugInfo.hp);
                // Each skill is rendered as id/level in list order, so skillConfigId 3001 at
                // skillLevel 2 gives "3001/2".
                Assert.Equal(new[] { "3001/2", "3002/5" }, rival.SlugInfo.skillDataList.ConvertAll(s => s.skillId + "/" + s.level).ToArray());
            }
            finally
            {
                mgr.Destroy();
            }
        }
    }
}
