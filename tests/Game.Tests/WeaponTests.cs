/*
 * Tests how heroes and enemies pick and set up weapons. It checks which weapon a hero uses for
 * each action, the angle the skin weapon gives its look-at, and enemy guns filled from the enemy
 * weapon table. The first test starts the Lua bundle through LuaScriptMgr, so that its factory
 * spawns bullets into the "MSBullet" pool. Fired then reads that pool back to see which bullets
 * came out. Private fields are set by reflection where a prefab would otherwise supply them.
 * Shared state that a test changes, the Lua manager or GameDataManager's enemy weapon list, is
 * undone in a finally block.
 */
using System.Collections.Generic;
using System.Reflection;
using PathologicalGames;
using Spine;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // A hero's weapons told apart by the weapon table's AttackType column, through its stand and
    // attack states on the frame loop.
    public class WeaponTests
    {
        /// <summary>
        /// Each weapon becomes a child of the hero, named after its bullet, with the attack type
        /// stored as the table's integer column and a fire rate of 0.5.
        /// </summary>
        static void AddWeapon(GameObject hero, EWeaponAttackTypes type, string animType, string bullet)
        {
            GameObject go = new GameObject(bullet);
            go.transform.SetParent(hero.transform, false);
            MSWeaponInfo info = new MSWeaponInfo();
            info.AttackType = (int)type;
            info.AnimType = animType;
            info.BulletName = bullet;
            info.FireRate = 0.5f;
            go.AddComponent<MSWeapon>().Property = info;
        }

        // The bullets spawned so far, by the prefab each came from.
        static string Fired()
        {
            // Before anything is spawned the pool may not exist, which the loop's null check turns
            // into an empty string. Names are joined in the pool's index order.
            SpawnPool pool = PoolManager.GetPool("MSBullet");
            List<string> names = new List<string>();
            for (int i = 0; pool != null && i < pool.Count; i++)
                names.Add(pool.GetPrefab(pool[i]).name);
            return string.Join(",", names);
        }

        [Fact]
        public void HeroFiresItsGunAndThrowsItsGrenadeWithTheRightWeapons()
        {
            EngineLoop.Reset();
            // The manager is created outside the try block so that the finally block can always
            // destroy it.
            LuaScriptMgr lua = new LuaScriptMgr();
            try
            {
                // The bundle's factory spawns each weapon's bullet, by its name, from the bullet pool.
                lua.Start();
                // Each bullet prefab is registered under "Bullet/" so the factory can find it by
                // the weapon's BulletName.
                foreach (string bullet in new[] { "KnifeHit", "RifleBullet", "GrenadeBomb" })
                    Resources.NewPrefab("Bullet/" + bullet);

                // The skeleton: the blends HeroAttackState sets up, the stand and the two shots,
                // each shot firing Event_Shot at 0.1 s.
                SkeletonDataAsset asset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
                SkeletonData data = asset.GetSkeletonData(true);
                // The three named animations plus 8 prefixes, 3 directions and 7 types give 171
                // animations. Each lasts 0.4 s and fires Event_Shot at 0.1 s.
                var names = new List<string> { "Stand_Front_Rifle", "StandShot_Front_Rifle", "StandShot_Front_Grenade" };
                foreach (string prefix in new[] { "Stand", "StandShot", "Move", "MoveShot", "Jump", "JumpShot", "Sit", "SitShot" })
                    foreach (string dir in new[] { "_Front_", "_Top_", "_Down_" })
                        foreach (string type in new[] { "MachineGun", "S", "C", "R", "F", "L", "P" })
                            names.Add(prefix + dir + type);
                foreach (string name in names)
                {
                    EventTimeline shot = new EventTimeline(1);
                    shot.SetFrame(0, 0.1f, new Spine.Event(new EventData("Event_Shot")));
                    data.AddAnimation(new Spine.Animation(name, new List<Timeline> { shot }, 0.4f));
                }

                GameObject hero = new GameObject("Hero");
                hero.tag = "Hero";
                new GameObject("Center").transform.parent = hero.transform;
                GameObject comps = new GameObject("Components");
                comps.transform.parent = hero.transform;
                GameObject model = new GameObject("Model");
                model.tag = "MainModel";
                model.transform.parent = hero.transform;
                SkeletonAnimation skel = model.AddComponent<SkeletonAnimation>();
                skel.skeletonDataAsset = asset;
                // Initialize builds the skeleton from the asset before the unit and its states
                // start using the model.
                skel.Initialize();
                AddWeapon(hero, EWeaponAttackTypes.Knife, "Knife", "KnifeHit");
                AddWeapon(hero, EWeaponAttackTypes.Gun, "Rifle", "RifleBullet");
                AddWeapon(hero, EWeaponAttackTypes.Grenade, "Grenade", "GrenadeBomb");
                hero.AddComponent<StateController>();
                hero.AddComponent<HeroStandState>();
                hero.AddComponent<HeroAttackState>();
                MSGameObject unit = hero.AddComponent<MSGameObject>();
                // The components object would come from the prefab, so it is set by reflection
                // before InitializeAfterLoadData.
                typeof(MSGameObject).GetField("m_componentsObject", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(unit, comps);
                unit.InitializeAfterLoadData();

                // Standing, the hero holds its gun.
                EngineLoop.Run(2);
                Assert.Equal("Stand_Front_Rifle", skel.animationName);

                // The grenade button throws the grenade weapon, and only it.
                unit.DoAction(StateType.GrenadeAttack);
                // 0.3 s is past the shot event at 0.1 s but before the shot animation ends at 0.4
                // s, so the shot animation is still playing.
                EngineLoop.RunSeconds(0.3f);
                Assert.Equal("StandShot_Front_Grenade", skel.animationName);
                Assert.Equal("GrenadeBomb", Fired());

                // The fire button shoots the gun.
                unit.DoAction(StateType.Attack);
                EngineLoop.RunSeconds(0.3f);
                Assert.Equal("StandShot_Front_Rifle", skel.animationName);
                // The pool keeps the earlier grenade, so the new rifle bullet follows it in the
                // list.
                Assert.Equal("GrenadeBomb,RifleBullet", Fired());
            }
            finally
            {
                lua.Destroy();
            }
        }

        [Fact]
        public void SkinWeaponSetsTheRestingAngleOfItsLookAt()
        {
            // The skin weapon under an enemy, with its animation detail and the look-at that aims it.
            EngineLoop.Reset();
            GameObject enemy = new GameObject("Enemy");
            enemy.tag = "Enemy";
            enemy.AddComponent<MSEnemyData>();
            enemy.AddComponent<MSGameObject>();
            GameObject model = new GameObject("Model");
            model.transform.parent = enemy.transform;
            model.AddComponent<SkeletonAnimation>().skeletonDataAsset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
            GameObject go = new GameObject("Weapon");
            go.transform.parent = enemy.transform;
            go.AddComponent<GObjectAniDetail>();
            GObjectLookAtTargetDetail lookAt = go.AddComponent<GObjectLookAtTargetDetail>();
            MSWeaponSkin weapon = go.AddComponent<MSWeaponSkin>();
            // The fire point bone name would be set on the prefab, so it is written by reflection
            // here.
            typeof(MSWeaponSkin).GetField("_firePointBoneName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(weapon, "FirePoint");
            weapon.Property = new MSWeaponInfo();
            // Waits up to 20 frames for the weapon to finish its initialisation, which the later
            // Set call depends on.
            Assert.True(EngineLoop.RunUntil(() => weapon.IsInit, 20));
            Assert.Empty(EngineLoop.LoggedErrors);

            weapon.Set(-40f);
            // The angle passed to Set becomes the look-at's resting angle unchanged.
            Assert.Equal(-40f, lookAt.DefaultAngle);
        }

        [Fact]
        public void EnemyGunEnabledTakesFireRateAndRadiusFromItsTableRow()
        {
            EngineLoop.Reset();
            MSWeaponInfo row = new MSWeaponInfo();
            row.WeaponIndex = 7;
            row.FireRate = 1.5f;
            row.AttackRadius = 400f;
            // The enemy table holds a single row with index 7, whose fire rate and radius the gun
            // should take.
            GameDataManager.GetInstance.enemyWeaponInfos = new List<MSWeaponInfo> { row };
            try
            {
                GameObject go = new GameObject("Gun");
                // The gun stays inactive until its index and _autoInitProperty are set, so the
                // lookup on activation sees both.
                go.SetActive(false);
                MSWeapon gun = go.AddComponent<MSWeapon>();
                MSWeaponInfo index = new MSWeaponInfo();
                index.WeaponIndex = 7;
                gun.Property = index;
                typeof(MSWeapon).GetField("_autoInitProperty", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(gun, EObjectTags.Enemy);
                go.SetActive(true);

                // The gun drops the object holding only the index and takes the table's row
                // itself.
                Assert.Same(row, gun.Property);
                Assert.Equal(1.5f, gun.FireRate);
                Assert.Equal(400f, gun.AttackRadius);
            }
            finally
            {
                // The shared list is reset to empty so that later tests do not find row 7.
                GameDataManager.GetInstance.enemyWeaponInfos = new List<MSWeaponInfo>();
            }
        }
    }
}
