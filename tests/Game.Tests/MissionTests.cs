/*
 * Checks the mission and PvP paths that run through GMessenger broadcasts: a PvP slug's skill
 * loop, the mission start handed to Lua, an arena defeat and the tower boss. Listeners and
 * singletons are shared between tests, so each test resets EngineLoop and puts back in finally
 * what it registered.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Missions and PvP.
    public class MissionTests
    {
        /// <summary>
        /// Counts Fire calls in place of real firing, so that the test can see how often the slug's
        /// loop fires the skill.
        /// </summary>
        class CountingSkill : MSSkill
        {
            public int Fires;
            public override void Fire() { Fires++; }
        }

        [Fact]
        public void PvpSlugMeleeSkillFiresAgainOnlyAfterALiftFinishes()
        {
            // After "PVPReady" a PvP slug tries its skills every half second; a melee (jump) skill
            // fires once, then waits for "OnFinishLift". Disabled, the slug hears no lift.
            EngineLoop.Reset();
            GameObject go = new GameObject("PvpSlug");
            go.AddComponent<MSSlugObject>();
            go.AddComponent<SlugUpperStateController>();
            PVPSlugController slug = go.AddComponent<PVPSlugController>();
            CountingSkill melee = new GameObject("Melee").AddComponent<CountingSkill>();
            MSSkillInfo info = new MSSkillInfo();
            // Set as a melee skill with a short cool time, so the cool-down never gets in the way
            // of refiring; only the lift gates it.
            info.AttackType = 1;
            info.CoolTime = 0.2f;
            info.Melee = 1;
            melee.Property = info;
            slug.AddSkill(melee);
            // One step lets the components start before the ready broadcast.
            EngineLoop.Step();

            GMessenger.Broadcast("PVPReady");
            for (int i = 0; i < 120; i++) EngineLoop.Step();
            // 120 steps cover many half-second tries, yet the melee skill has fired only once,
            // because it is waiting for the lift.
            Assert.Equal(1, melee.Fires);
            GMessenger.Broadcast("OnFinishLift");
            for (int i = 0; i < 60; i++) EngineLoop.Step();
            // After the lift, the next try fires the skill again within 60 steps.
            Assert.Equal(2, melee.Fires);

            go.SetActive(false);
            slug.m_bWait = true;
            GMessenger.Broadcast("OnFinishLift");
            // With the object inactive, the broadcast leaves the flag as it was.
            Assert.True(slug.m_bWait);
            // Resetting here drops the slug's listeners, so later broadcasts do not reach it.
            EngineLoop.Reset();
        }

        [Fact]
        public void HeardMissionStartShowsTheStartThenStartsTheMission()
        {
            // MissionManager hands "MissionStart" to the bundle's InstanceDataManager, which ends
            // the mission start with Util.MissionStart.
            EngineLoop.Reset();
            LuaScriptMgr lua = new LuaScriptMgr();
            lua.Start();
            int started = 0;
            GCallback onStarted = () => started++;
            // The listener is removed in finally, so later tests that broadcast this message do
            // not bump a counter from a finished test.
            GMessenger.AddListener("OnMissionStartAnimCompleted", onStarted);
            try
            {
                new GameObject("Mission").AddComponent<MissionManager>();
                GMessenger.Broadcast("MissionStart");
                // The check comes straight after the broadcast, so the whole chain through Lua has
                // to run synchronously within Broadcast.
                Assert.Equal(1, started);
            }
            finally
            {
                GMessenger.RemoveListener("OnMissionStartAnimCompleted", onStarted);
                EngineLoop.Reset();
                lua.Destroy();
            }
        }

        [Fact]
        public void ArenaResultAndTowerBossGoThroughTheModeModules()
        {
            EngineLoop.Reset();
            LuaScriptMgr lua = new LuaScriptMgr();
            // Registered as a manager so that the C# side can reach the bundle. It is unregistered
            // in finally.
            GFacade.Instance.AddManager("LuaScriptMgr", lua);
            try
            {
                lua.Start();
                // An arena lost on time: its result reaches the arena module after the end animation.
                new GameObject("PVPFloor").AddComponent<PVPFloorManager>();
                GMessenger.Broadcast("PvpFailed");
                // 3.5 seconds covers the end animation that runs before the result is handed to
                // Lua.
                EngineLoop.RunSeconds(3.5f);
                // A result of 0 marks the loss. Lua numbers come back as doubles.
                Assert.Equal(0.0, lua.DoString("return PVPInfoManager.challengeResult")[0]);

                // In the brave tower the boss comes from the tower run in progress.
                InstanceManager.GetInstance.GameState = GameStateType.GameBraveTower;
                lua.DoString("BraveTowerInfoManager.towerInfo = { bossId = 90001, bossFloor = 2, floor = 0 }");
                GameDataManager.GetInstance.msBossInfoList.Add(new MSBossInfo { Index = 90001, SkeletonData = "Tank" });
                SkeletonDataAsset skeleton = ScriptableObject.CreateInstance<SkeletonDataAsset>();
                Resources.RegisterAsset("Boss/Tank", skeleton);
                // The boss id comes from the tower run, which leads to its boss row, then to the
                // skeleton name and the registered Boss/Tank asset.
                Assert.Same(skeleton, UIBossMode.BossSkeletonDataAsset());
            }
            finally
            {
                // GameState and the boss list are shared singletons, so they are put back for the
                // other tests.
                InstanceManager.GetInstance.GameState = GameStateType.None;
                GameDataManager.GetInstance.msBossInfoList.Clear();
                GFacade.Instance.AddManager("LuaScriptMgr", null);
                lua.Destroy();
            }
        }
    }
}
