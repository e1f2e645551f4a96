using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The game's object factory: MSObjectGenerator hands each creation to the Lua bundle's
    // MSObjectGenerator.* (Logic/GGameManager), which spawns the battle's prefabs (host/BattlePrefabs)
    // from their pools and fills them from the tables of Assets/Resources/Table/Text.
    public class FactoryTests
    {
        // The bundle, the battle's prefabs, the sound controller units preload their sounds through
        // and the picked stage 1-1, whose enemy rows the monster table loads.
        static LuaScriptMgr StartBattle()
        {
            EngineLoop.Reset();
            Battle.Instance.Clear();
            ClearTables();
            BattlePrefabs.Build();
            new GameObject("Sound").AddComponent<SoundController>();
            LuaScriptMgr lua = new LuaScriptMgr();
            GFacade.Instance.AddManager("LuaScriptMgr", lua);
            lua.Start();
            lua.DoString("InstanceDataManager.selectInstanceInfo = { stageIndex = '1-1' }");
            return lua;
        }

        static void ClearTables()
        {
            MonsterTable.Clear();
            AttrDataTable.Clear();
            SkillTable.Clear();
            BulletTable.Clear();
            EffectTable.datas.Clear();
            HeroTable.Clear();
            SlugTable.Clear();
            NPCObjectTable.datas.Clear();
            GameDataManager.GetInstance.itemList.Clear();
            GameDataManager.GetInstance.weaponInfos.Clear();
            GameDataManager.GetInstance.enemyWeaponInfos.Clear();
        }

        // The test in the battle begun, then the battle ended: the bundle gone, the tables cleared.
        static void InBattle(Action<LuaScriptMgr> test)
        {
            LuaScriptMgr lua = StartBattle();
            try
            {
                test(lua);
            }
            finally
            {
                Battle.Instance.Clear();
                lua.Destroy();
                GFacade.Instance.AddManager("LuaScriptMgr", null);
                EngineLoop.Reset();
                ClearTables();
            }
        }

        [Fact]
        public void EnemyIsMadeFromTheStagesRowAndJoinsTheBattle()
        {
            InBattle(lua =>
            {
                GameObject go = MSObjectGenerator.Instance.GenerateMSEnemyNew(10101002);
                EngineLoop.Run(2);

                MonsterObject monster = go.GetComponent<MonsterObject>();
                Assert.Equal("RebelBazooka", monster.Res.BasePrefabName);
                Assert.Equal(10101002, monster.ID);
                Assert.Equal(500, monster.GetMaxHp());
                Assert.Equal(500, monster.GetHp());
                Assert.Equal(40f, monster.GetAttackPower());
                Assert.Equal(102, monster.GetMainSkill().ID);
                Assert.True(monster.IsInitializeAfterLoadData);
                Assert.Contains(monster, Battle.Instance.GetUnits(FactionType.B, UnitType.Monster));
                Assert.Equal("Stand_1", monster.MainModel.AnimationName);
                // Its death effect is pooled in advance, and a despawned unit is what the next one reuses.
                Assert.NotNull(PathologicalGames.PoolManager.GetPool("MSEffect"));
                Assert.True(EngineLoop.LoggedErrors.Count == 0, string.Join("\n", EngineLoop.LoggedErrors));
                SpawnManager.Despawn("MSGameObject", go.transform);
                Assert.Same(go, MSObjectGenerator.Instance.GenerateMSEnemyNew(10101002));
            });
        }

        [Fact]
        public void HeroSlugPrisonerAndItemAreMadeFromTheirRows()
        {
            InBattle(lua =>
            {
                HeroObject hero = MSObjectGenerator.Instance.GenerateMSHeroNew(101, Constant.HeroDefaultSkin).GetComponent<HeroObject>();
                Assert.Equal("Marco", hero.Res.Name);
                Assert.Equal(FactionType.A, hero.FactionType);
                Assert.Equal(101, hero.GetMainSkill().ID);

                // SlugObject has no wrap: its Init(SlugInfo) comes as a message. It keeps its slug
                // index as its ID, and a PVP rival's slug takes side B.
                SlugObject slug = MSObjectGenerator.Instance.GeneratePVPSlugNew(1001, 2).GetComponent<SlugObject>();
                Assert.Equal("SV001", slug.Res.Name);
                Assert.Equal(1001, slug.ID);
                Assert.True(slug.IsInitializeAfterLoadData);

                // The NPC table's rows have no wrap: the prefab comes from the table's text.
                NPCObject prisoner = MSObjectGenerator.Instance.GenerateMSNPCNew(1, true, 2).GetComponent<NPCObject>();
                Assert.Equal(2, prisoner.SectorID);
                Assert.True(prisoner.NeedRelease);
                Assert.Contains(prisoner, Battle.Instance.GetUnits(FactionType.B, UnitType.NPC));

                ItemObject item = MSObjectGenerator.Instance.GenerateMSItem(1).GetComponent<ItemObject>();
                Assert.Equal("HeavyMachineGun", item.Res.Name);
                Assert.Equal(7, item.WarningEndTime());
                Assert.True(EngineLoop.LoggedErrors.Count == 0, string.Join("\n", EngineLoop.LoggedErrors));
            });
        }

        [Fact]
        public void UiPrefabComesFromItsPoolThroughTheSecondShapeOfGenerateMSObjectNew()
        {
            InBattle(lua =>
            {
                Resources.NewPrefab("UI/InGame/EnemyRadar");
                GameObject radar = MSObjectGenerator.Instance.GenerateUI("EnemyRadar");
                Assert.True(PathologicalGames.PoolManager.GetPool("UI").IsSpawned(radar.transform));
                SpawnManager.Despawn("UI", radar.transform, false);
                Assert.Same(radar, MSObjectGenerator.Instance.GenerateUI("EnemyRadar"));
            });
        }

        [Fact]
        public void HerosGunFiresAPooledBulletThatHitsTheEnemy()
        {
            InBattle(lua =>
            {
                lua.DoString("BattleTeamManager.heroInfo = { damage = 100 }");
                GameObject enemy = MSObjectGenerator.Instance.GenerateMSEnemy(10101001);
                enemy.transform.position = new Vector3(400f, 0f, 0f);
                GameObject hero = MSObjectGenerator.Instance.GenerateMSHero(101, "Skin1", 1001, 1011, 0);
                hero.transform.position = new Vector3(0f, 40f, 0f);
                EngineLoop.Run(12);

                // The enemy's data took the row's life; the gun its row of the hero's weapon table.
                MSEnemyData data = enemy.GetComponent<MSEnemyData>();
                Assert.Equal(10101001, enemy.GetComponent<MSGameObject>().ID);
                Assert.Equal(300, data.HP);
                Assert.Equal(20, data.Damage);
                MSWeapon gun = System.Array.Find(hero.GetComponentsInChildren<MSWeapon>(), w => w.Property.WeaponIndex == 1011);
                Assert.Equal("HeroBullet", gun.BulletName);
                Assert.True(gun.IsInit);

                GameObject bullet = gun.Fire(MSDirection.Right);
                Assert.NotNull(bullet);
                Assert.False(SpawnManager.IsDespawn(EPoolTypes.MSBullet, bullet.transform));
                Assert.True(EngineLoop.RunUntil(() => SpawnManager.IsDespawn(EPoolTypes.MSBullet, bullet.transform), 60));
                Assert.InRange(data.HP, 1, 299);
                Assert.True(EngineLoop.LoggedErrors.Count == 0, string.Join("\n", EngineLoop.LoggedErrors));
            });
        }
    }
}
