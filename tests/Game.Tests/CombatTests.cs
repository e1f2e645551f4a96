using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CombatTests
    {
        // What a weapon or skill hands a bullet through OnSetInfo.
        private class HitInfo : IGObjectHitTriggerInfo
        {
            public IGBaseicState SourceObject { get; set; }
            public EWeaponAttackTypes AttackType { get { return EWeaponAttackTypes.Gun; } }
            public string WeaponDieSkeleton { get { return string.Empty; } }
            public string WeaponDieAni { get { return string.Empty; } }
            public string WeaponDieEffect { get { return string.Empty; } }
            public int Damage { get; set; }
            public int MinDamagePercent { get { return 100; } }
            public int MaxDamagePercent { get { return 100; } }
            public float CriticalDamagePercent { get { return 0; } }
            public int DebuffPercent { get { return 0; } }
            public int KeepAttackDamage { get { return 0; } }
            public EObjectTags TargetTags { get { return EObjectTags.Hero.GetTargetTag(); } }
            public int CurrentFloor { get { return 0; } }
            public int DebuffStatus { get { return 0; } }
            public int MSObjectType { get { return 0; } }
            public int AttackerLevel { get { return 1; } }
            public float FireRate { get { return 1.5f; } }
            public int WeaponDamageCorrect { get { return 100; } }
            public int SkillPower { get; set; }
            public int ReducePercent { get { return 0; } }
            public int Critical { get { return 0; } }
            public EObjectTags SourceTargetTags { get { return EObjectTags.Hero; } }
        }

        private class EnemyData : MSGameObjectData
        {
            public override int Defence { get { return 1000; } set { } }
        }

        // An enemy as the game builds it: data and MSGameObject on the root, a body collider tagged
        // with its hit tag, actions on ComponentsObject.
        static EnemyData MakeEnemy(Vector3 pos)
        {
            GameObject root = new GameObject("Enemy");
            root.tag = "Enemy";
            root.transform.position = pos;
            GameObject body = new GameObject("Body");
            body.tag = "EnemyBody";
            body.transform.SetParent(root.transform, false);
            body.AddComponent<BoxCollider>().size = new Vector3(20, 20, 20);
            EnemyData data = root.AddComponent<EnemyData>();
            data.Level = 10;
            data.HP = data.MaxHP = 1000;
            MSGameObject unit = root.AddComponent<MSGameObject>();
            GameObject comps = new GameObject("Components");
            comps.transform.parent = root.transform;
            typeof(MSGameObject).GetField("m_componentsObject", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(unit, comps);
            comps.AddComponent<ActionDamage>();
            return data;
        }

        [Fact]
        public void BulletTakesTheComputedDamageOffTheEnemy()
        {
            EngineLoop.Reset();
            LuaScriptMgr lua = new LuaScriptMgr();
            try
            {
                // The game's GameConstants table: level constant = level * 50 + 500.
                lua.DoString(@"GameConstants = {}
local c = { hurt_formula1 = 50, hurt_formula2 = 500, cri_formula1 = 50, cri_formula2 = 500 }
function GameConstants.GetInfoByName(name) return { value = c[name] } end");
                EnemyData enemy = MakeEnemy(new Vector3(300, 0, 0));

                GameObject bullet = new GameObject("Bullet");
                bullet.AddComponent<BoxCollider>().isTrigger = true;
                bullet.AddComponent<GObjectDespawner>();
                bullet.AddComponent<GOneTargetHitter>();
                GPositionSetter.SetPosition(bullet, new HitInfo { Damage = 400 }, Vector3.zero, Quaternion.identity);
                EngineLoop.Run(2);
                Assert.Equal(1000, enemy.HP);

                // 400 * L / (Defence + L) with L = 1000, times fire rate 1.5 and correction 100%: 300.
                bullet.transform.position = new Vector3(300, 0, 0);
                EngineLoop.Run(3);
                Assert.True(EngineLoop.LoggedErrors.Count == 0, string.Join("\n", EngineLoop.LoggedErrors));
                Assert.Equal(700, enemy.HP);
            }
            finally
            {
                lua.Destroy();
            }
        }
    }
}
