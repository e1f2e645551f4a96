using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Items on the engine's frame loop.
    public class BattleTests
    {
        /// <summary>
        /// Builds an initialised item whose MSItemInfo carries the given valid and warning times.
        /// The AIItem prefab with a BehaviorTree, a Center child and a HeroController are all put
        /// in place before Init is called.
        /// </summary>
        static ItemObject NewItem(int validTime, int warningTime)
        {
            Resources.NewPrefab("AI/Prefabs/AIItem", typeof(BehaviorTree));
            GameObject go = new GameObject("Item");
            new GameObject("Center").transform.parent = go.transform;
            go.AddComponent<HeroController>();
            ItemObject item = go.AddComponent<ItemObject>();
            MSItemInfo res = new MSItemInfo();
            res.ValidTime = validTime;
            res.WarningTime = warningTime;
            res.SkeletonAnimationPath = "Coin";
            res.TriggerColliderCenter = "0/10/0";
            res.TriggerColliderBoxSize = "20/20/0";
            ItemInfo info = new ItemInfo();
            info.Init(res, 5);
            item.Init(info);
            return item;
        }

        [Fact]
        public void ItemStandAndWarningShareItsValidTime()
        {
            EngineLoop.Reset();
            AttrDataTable.Clear();
            // A one-row attribute table (ID 1, HP 1), cleared again at the end so later tests
            // start from an empty table.
            AttrDataTable.Load("ID,HP\r\n1,1\r\n");
            // {valid, warning} -> stand (WarningEndTime) then warning (WarningTime); no warning in
            // range makes the whole valid time the warning.
            foreach (int[] c in new[] { new[] { 10, 3, 7, 3 }, new[] { 10, 0, 0, 10 }, new[] { 10, 15, 0, 10 } })
            {
                // Each case gives valid and warning time in, stand and warning time out. For {10,
                // 3}, the stand lasts 7 and the warning 3, filling the 10. For {10, 0} and {10,
                // 15}, the stand is 0 and the warning takes all 10.
                ItemObject item = NewItem(c[0], c[1]);
                Assert.Equal(c[2], item.WarningEndTime());
                Assert.Equal(c[3], item.WarningTime());
            }
            AttrDataTable.Clear();
        }

        /// <summary>
        /// A fixed gun hit of 100 at 100% minimum and maximum damage, with no critical, reduction
        /// or skill power, from a hero aimed at enemies. Two of them take the trap's 150 HP to -50.
        /// </summary>
        private class BulletInfo : IGObjectHitTriggerInfo
        {
            public IGBaseicState SourceObject { get; set; }
            public EWeaponAttackTypes AttackType { get { return EWeaponAttackTypes.Gun; } }
            public string WeaponDieSkeleton { get { return string.Empty; } }
            public string WeaponDieAni { get { return string.Empty; } }
            public string WeaponDieEffect { get { return string.Empty; } }
            public int Damage { get { return 100; } }
            public int MinDamagePercent { get { return 100; } }
            public int MaxDamagePercent { get { return 100; } }
            public float CriticalDamagePercent { get { return 0; } }
            public int DebuffPercent { get { return 0; } }
            public int KeepAttackDamage { get { return 0; } }
            public EObjectTags TargetTags { get { return EObjectTags.Enemy; } }
            public int CurrentFloor { get { return 0; } }
            public int DebuffStatus { get { return 0; } }
            public int MSObjectType { get { return 0; } }
            public int AttackerLevel { get { return 1; } }
            public float FireRate { get { return 1; } }
            public int WeaponDamageCorrect { get { return 100; } }
            public int SkillPower { get { return 0; } }
            public int ReducePercent { get { return 0; } }
            public int Critical { get { return 0; } }
            public EObjectTags SourceTargetTags { get { return EObjectTags.Hero; } }
        }

        /// <summary>
        /// Two ground thicknesses, so the trap must land on the ground's top in both cases rather
        /// than sink into a thick box.
        /// </summary>
        [Theory]
        [InlineData(20)]
        [InlineData(600)] // thicker than twice the gap
        public void FallDownTrapFallsOntoTheGroundBelowWhenShotDown(float groundHeight)
        {
            EngineLoop.Reset();
            MSTrapData row = new MSTrapData();
            row.TrapIndex = 7;
            row.HP = 150;
            GameDataManager.GetInstance.TrapDataList = new System.Collections.Generic.List<MSTrapData> { row };
            // Ground top at y -490, thin or thick, trap center 200 above it (below the world origin).
            GameObject ground = new GameObject("Ground");
            ground.tag = "Ground";
            ground.layer = LayerMask.NameToLayer("DetectRayGround");
            ground.AddComponent<BoxCollider>().size = new Vector3(2000, groundHeight, 10);
            // The centre sits half the height below -490, so the top stays at -490 for either
            // size: at 20 the centre is -500, and at 600 it is -790.
            ground.transform.position = new Vector3(0, -490 - groundHeight / 2, 0);
            GameObject go = new GameObject("Trap");
            go.transform.position = new Vector3(0, -290, 0);
            go.AddComponent<BoxCollider>().size = new Vector3(40, 40, 10);
            go.AddComponent<MSGameObject>().ID = 7;
            new GameObject("Body").AddComponent<SkeletonAnimation>().transform.parent = go.transform;
            FallDownTrap trap = go.AddComponent<FallDownTrap>();
            // Two frames run before the first shot.
            EngineLoop.Run(2);

            // Two 100-damage shots: the second brings HP below 0 and starts the fall.
            for (int i = 0; i < 2; i++)
            {
                GameObject bullet = new GameObject("Bullet");
                bullet.tag = "PlayerBullet";
                bullet.AddComponent<BoxCollider>().isTrigger = true;
                bullet.AddComponent<GOneTargetHitter>();
                // The bullet starts 500 to the side, is moved onto the trap a frame later and then
                // gets a frame to hit. It is destroyed, with one more frame, before the next shot.
                GPositionSetter.SetPosition(bullet, new BulletInfo(), new Vector3(500, -290, 0), Quaternion.identity);
                EngineLoop.Run(1);
                bullet.transform.position = go.transform.position;
                EngineLoop.Run(1);
                Object.Destroy(bullet);
                EngineLoop.Run(1);
            }
            // The trap's HP falls while the table row keeps 150, so the trap must work on its own
            // copy of the row.
            Assert.Equal(-50, trap.TrapData.HP);
            Assert.Equal(150, row.HP);
            EngineLoop.Run(30);
            // After 30 frames the trap must have dropped from -290 but stayed above -520, which is
            // near the ground top at -490 and not through it.
            Assert.True(go.transform.position.y < -290 && go.transform.position.y > -520, go.transform.position.y.ToString());
            Assert.Equal("dead", go.GetComponentInChildren<SkeletonAnimation>().animationName);
            GameDataManager.GetInstance.TrapDataList.Clear();
        }

        [Fact]
        public void LightingTrapStrikesAndRestsForItsDataTimes()
        {
            EngineLoop.Reset();
            MSTrapData row = new MSTrapData();
            row.TrapIndex = 8;
            row.AttackDuration = 1f;
            row.IntervalTime = 1.5f;
            GameDataManager.GetInstance.TrapDataList = new List<MSTrapData> { row };
            GameObject go = new GameObject("Trap");
            BoxCollider box = go.AddComponent<BoxCollider>();
            new GameObject("S5_01_Lighting").transform.parent = go.transform;
            go.AddComponent<MSGameObject>().ID = 8;
            go.AddComponent<LightingTrap>();

            // on for 1 s, off for 1.5 s, over and over, looked at every half second
            string seen = "";
            // Samples fall at 0.25, 0.75, 1.25 s and so on, midway between the switches at 1, 2.5,
            // 3.5 and 5 s. Each period of 2.5 s therefore reads 11000, five samples in all.
            for (int i = 0; i < 20; i++)
            {
                EngineLoop.RunSeconds(i == 0 ? 0.25f : 0.5f);
                seen += box.enabled ? "1" : "0";
            }
            Assert.Equal("11000110001100011000", seen);
            GameDataManager.GetInstance.TrapDataList.Clear();
        }

        [Fact]
        public void GameDemoGivesTheBattleItsHeroCardAndStage()
        {
            // GameDemo's values reach the battle: the hero's card through the bundle's
            // BattleTeamManager, the stage it selected through InstanceManager.
            EngineLoop.Reset();
            // The hero and skill tables as already read, without this hero's row.
            GameDataManager.GetInstance.msHeroInfoList = new List<MSHeroInfo> { new MSHeroInfo() };
            // The skill table is set aside as well. Both lists are emptied in the finally block.
            GameDataManager.GetInstance.skillInfos = new List<MSSkillInfo> { new MSSkillInfo() };
            LuaScriptMgr lua = new LuaScriptMgr();
            lua.Start();
            GFacade.Instance.AddManager("LuaScriptMgr", lua);
            try
            {
                GameObject go = new GameObject("Demo");
                // The object stays inactive while the demo's fields are set, so that its start-up
                // code runs only on SetActive(true), with the values already in place.
                go.SetActive(false);
                GameDemo demo = go.AddComponent<GameDemo>();
                demo.StageIndex = "1-1";
                demo.HeroConfigId = 101001;
                demo.HeroHp = 1500;
                demo.HeroDamage = 120;
                demo.demoSlugData = new DemoSlugData[0];
                demo.demoSkillData = new MSSkillInfo[0];
                go.SetActive(true);

                // A hero made after the demo must carry the demo's HP, damage and card id.
                MSHeroData hero = new GameObject("Hero").AddComponent<MSHeroData>();
                Assert.Equal(1500f, hero.HeroInfo.hp);
                Assert.Equal(1500, hero.MaxHP);
                Assert.Equal(120f, hero.HeroInfo.damage);
                Assert.Equal(101001, hero.HeroInfo.configId);
                Assert.Equal("1-1", InstanceManager.GetInstance.GetStageIndex());
            }
            finally
            {
                // Puts back the team, selected stage, demo flag, tables and the registered Lua
                // manager, even if an assert failed.
                BattleTeamManager.GetInstance.FightTeam.Clear();
                InstanceDataManager.GetInstance.SelectInstanceInfo = null;
                DemoData.useDemoData = false;
                GameDataManager.GetInstance.msHeroInfoList = new List<MSHeroInfo>();
                GameDataManager.GetInstance.skillInfos = new List<MSSkillInfo>();
                GFacade.Instance.AddManager("LuaScriptMgr", null);
                lua.Destroy();
            }
        }
    }
}
