/*
 * Exercises combat on a stepped engine loop: each test resets EngineLoop, most start a
 * LuaScriptMgr, then build an enemy with MakeEnemy or a unit with Target and hit it with a bullet,
 * area, buff or skill. The tests then check HP, buff lists, flags or skeleton colours. A bullet is
 * placed by GPositionSetter with a HitInfo at the origin and run for two frames, where it touches
 * nothing. It is then moved onto the enemy and run for three frames so the trigger contact is
 * handled. Finally blocks destroy the Lua manager and restore shared state: game state, registered
 * managers and the buff and skill tables.
 */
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
            /// <summary>
            /// Damage is the only hit value a test sets, except SourceObject in the crusade test;
            /// the 400 used throughout feeds the 300-damage trace in the first test.
            /// </summary>
            public int Damage { get; set; }
            /// <summary>
            /// Equal minimum and maximum percents, with the zero critical values below, are what
            /// let the tests assert exact HP figures such as 700 and 930.
            /// </summary>
            public int MinDamagePercent { get { return 100; } }
            public int MaxDamagePercent { get { return 100; } }
            public float CriticalDamagePercent { get { return 0; } }
            public int DebuffPercent { get { return 0; } }
            public int KeepAttackDamage { get { return 0; } }
            /// <summary>
            /// The struck tags are whatever GetTargetTag derives from Hero; every hit test relies
            /// on that covering the enemies MakeEnemy builds.
            /// </summary>
            public EObjectTags TargetTags { get { return EObjectTags.Hero.GetTargetTag(); } }
            public int CurrentFloor { get { return 0; } }
            public int DebuffStatus { get { return 0; } }
            public int MSObjectType { get { return 0; } }
            public int AttackerLevel { get { return 1; } }
            /// <summary>
            /// The 1.5 fire rate multiplies the formula result: 200 becomes the 300 taken off in
            /// the first test.
            /// </summary>
            public float FireRate { get { return 1.5f; } }
            public int WeaponDamageCorrect { get { return 100; } }
            public int SkillPower { get; set; }
            public int ReducePercent { get { return 0; } }
            public int Critical { get { return 0; } }
            public EObjectTags SourceTargetTags { get { return EObjectTags.Hero; } }
        }

        /// <summary>
        /// Gives tests access to Init. Setup without an argument uses a TargetInfo with 100 base
        /// max HP; the overload takes the caller's info, such as BigTargetInfo or one holding
        /// skills.
        /// </summary>
        private class Target : MSUnitObject
        {
            /// <summary>
            /// IsRunning is set only after Init, so the unit never runs without its info.
            /// </summary>
            public void Setup() { Init(new TargetInfo()); IsRunning = true; }
            public void Setup(MSUnitInfo info) { Init(info); IsRunning = true; }
        }

        private class TargetInfo : MSUnitInfo
        {
            /// <summary>
            /// Every TargetInfo is a Monster built on an empty ResUnit, the shared attribute set
            /// from AttrUnit.Instance and empty attribute data.
            /// </summary>
            public TargetInfo() { Init(new ResUnit(), UnitType.Monster, AttrUnit.Instance.kAttrs, new ResAttrData()); }
            public override double GetBaseMaxHp() { return 100; }
        }

        private class BigTargetInfo : TargetInfo
        {
            /// <summary>
            /// The 1000 max HP keeps the shield test's 20% pass-through cap at 200, well above the
            /// 70 that gets through.
            /// </summary>
            public override double GetBaseMaxHp() { return 1000; }
        }

        private class EnemyData : MSGameObjectData
        {
            /// <summary>
            /// Defence is pinned at 1000 and writes are dropped, so nothing in the loop can change
            /// the divisor of the damage formula.
            /// </summary>
            public override int Defence { get { return 1000; } set { } }
        }

        // An enemy as the game builds it: data and MSGameObject on the root, a body collider tagged
        // with its hit tag, actions on ComponentsObject.
        static EnemyData MakeEnemy(Vector3 pos)
        {
            // The root carries the Enemy tag and the data; the child body carries the EnemyBody
            // tag and the collider a bullet touches.
            GameObject root = new GameObject("Enemy");
            root.tag = "Enemy";
            root.transform.position = pos;
            GameObject body = new GameObject("Body");
            body.tag = "EnemyBody";
            body.transform.SetParent(root.transform, false);
            // A 20-unit box centred at x 300 spans 290 to 310, so a bullet at the origin stays
            // clear of it and one moved to x 300 lands inside it.
            body.AddComponent<BoxCollider>().size = new Vector3(20, 20, 20);
            EnemyData data = root.AddComponent<EnemyData>();
            // Level 10 gives the level constant L = 10 * 50 + 500 = 1000 that the damage trace
            // uses.
            data.Level = 10;
            // HP and MaxHP both start at 1000, the base every HP assertion subtracts from.
            data.HP = data.MaxHP = 1000;
            MSGameObject unit = root.AddComponent<MSGameObject>();
            GameObject comps = new GameObject("Components");
            comps.transform.parent = root.transform;
            // ComponentsObject reads this private field, so it is written through reflection; the
            // tests reach the action components through Owner.ComponentsObject or
            // GetComponent<MSGameObject>().ComponentsObject.
            typeof(MSGameObject).GetField("m_componentsObject", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(unit, comps);
            // ActionDamage sits on the components object, where the HP assertions expect the hit
            // to be applied.
            comps.AddComponent<ActionDamage>();
            return data;
        }

        // The bundle's GameConstants reads the constants table: level constant = level * 50 + 500.
        static LuaScriptMgr NewLua()
        {
            LuaScriptMgr lua = new LuaScriptMgr();
            // The manager is started here, so callers get it ready to use; each caller destroys it
            // in a finally block.
            lua.Start();
            return lua;
        }

        // A bullet set going at the origin with the hit, then moved onto the point it strikes.
        static void FireBulletAt(HitInfo hit, Vector3 at)
        {
            GameObject bullet = new GameObject("Bullet");
            bullet.AddComponent<BoxCollider>().isTrigger = true;
            bullet.AddComponent<GObjectDespawner>();
            bullet.AddComponent<GOneTargetHitter>();
            GPositionSetter.SetPosition(bullet, hit, Vector3.zero, Quaternion.identity);
            // Two frames at the origin let the bullet take its info before any contact is
            // possible.
            EngineLoop.Run(2);
            bullet.transform.position = at;
            // Three frames on the target give the trigger time to register and apply the hit.
            EngineLoop.Run(3);
        }

        [Fact]
        public void BulletTakesTheComputedDamageOffTheEnemy()
        {
            // Each test begins with Reset, so frame counts and the LoggedErrors check below start
            // from the loop's reset state.
            EngineLoop.Reset();
            LuaScriptMgr lua = NewLua();
            try
            {
                EnemyData enemy = MakeEnemy(new Vector3(300, 0, 0));

                GameObject bullet = new GameObject("Bullet");
                bullet.AddComponent<BoxCollider>().isTrigger = true;
                bullet.AddComponent<GObjectDespawner>();
                bullet.AddComponent<GOneTargetHitter>();
                GPositionSetter.SetPosition(bullet, new HitInfo { Damage = 400 }, Vector3.zero, Quaternion.identity);
                EngineLoop.Run(2);
                // Still 1000: the bullet at the origin is 290 units from the body's nearest face,
                // so nothing has been hit yet.
                Assert.Equal(1000, enemy.HP);

                // 400 * L / (Defence + L) with L = 1000, times fire rate 1.5 and correction 100%: 300.
                bullet.transform.position = new Vector3(300, 0, 0);
                EngineLoop.Run(3);
                // The joined error log is the failure message, so a failing run shows what the
                // engine logged during the hit.
                Assert.True(EngineLoop.LoggedErrors.Count == 0, string.Join("\n", EngineLoop.LoggedErrors));
                // 1000 minus the 300 traced above.
                Assert.Equal(700, enemy.HP);
            }
            finally
            {
                lua.Destroy();
            }
        }

        [Fact]
        public void HitOnAShieldedEnemyWearsDownOnlyItsOwnShield()
        {
            EngineLoop.Reset();
            LuaScriptMgr lua = NewLua();
            try
            {
                EnemyData hit = MakeEnemy(new Vector3(300, 0, 0));
                EnemyData other = MakeEnemy(new Vector3(600, 0, 0));
                // Each enemy gets its own passive-buff action to receive the DamageBlock message.
                hit.Owner.ComponentsObject.AddComponent<ActionPassiveBuff>();
                other.Owner.ComponentsObject.AddComponent<ActionPassiveBuff>();
                // What SkillDamageBlock sends for a shield of its own size: 500 on one, 300 on the other.
                GMessenger<bool, float, float, Transform, Transform, IGBuff>.Broadcast("DamageBlock", true, 500f, 30f, null, null, hit);
                GMessenger<bool, float, float, Transform, Transform, IGBuff>.Broadcast("DamageBlock", true, 300f, 30f, null, null, other);

                FireBulletAt(new HitInfo { Damage = 400 }, new Vector3(300, 0, 0));
                // The 500 shield absorbs the whole 300 hit, so HP stays at 1000 and the flag below
                // stays set.
                Assert.Equal(1000, hit.HP);
                Assert.True(hit.IsDamageBlock);
                // The other enemy's 300 shield is untouched by the hit elsewhere, so its flag is
                // still set.
                Assert.True(other.IsDamageBlock);
            }
            finally
            {
                lua.Destroy();
            }
        }

        [Fact]
        public void CrusadeRebelHitFromTheFrontTakesTheBulletsDamage()
        {
            EngineLoop.Reset();
            LuaScriptMgr lua = NewLua();
            // Registering the manager lets components that look up "LuaScriptMgr" through GFacade
            // find this instance; the finally block registers null again.
            GFacade.Instance.AddManager("LuaScriptMgr", lua);
            try
            {
                // A rebel fight taken on face to face, and the crusade's game play told of each hit.
                lua.DoString(@"CrusadeRebelsInfoManager.battleInfo = { battleType = 2 }
                    RebelPlay = {}
                    function RebelPlay:OnEnemyDamaged(id, hp, tag) self.damaged = hp end");
                GameObject play = new GameObject("LuaGamePlay");
                // Adding LuaGameObject to an inactive object defers its wake-up, so LuaObjectName
                // is already "RebelPlay" when activation runs.
                play.SetActive(false);
                LuaGameObject luaObject = play.AddComponent<LuaGameObject>();
                luaObject.LuaObjectName = "RebelPlay";
                play.SetActive(true);
                // Crusade-rebel game state routes damage reports to the Lua play; it is put back
                // to None in the finally block.
                InstanceManager.GetInstance.GameState = GameStateType.GameCrusadeRebel;
                EnemyData enemy = MakeEnemy(new Vector3(300, 0, 0));
                GameObject hero = new GameObject("Hero");
                hero.tag = "Hero";
                // MSHeroData makes the hero the hit's SourceObject, so the crusade path sees a
                // hero as the attacker.
                MSHeroData heroData = hero.AddComponent<MSHeroData>();
                hero.AddComponent<MSGameObject>();

                FireBulletAt(new HitInfo { Damage = 400, SourceObject = heroData }, new Vector3(300, 0, 0));
                Assert.True(EngineLoop.LoggedErrors.Count == 0, string.Join("\n", EngineLoop.LoggedErrors));
                Assert.Equal(700, enemy.HP);
                // Lua numbers come back as double, hence 300.0. The value passed as hp equals the
                // 300 damage dealt, not the 700 left.
                Assert.Equal(300.0, luaObject.LuaObject["damaged"]);
            }
            finally
            {
                InstanceManager.GetInstance.GameState = GameStateType.None;
                GFacade.Instance.AddManager("LuaScriptMgr", null);
                lua.Destroy();
            }
        }

        [Fact]
        public void AreaHitsAnEnemyOnlyOnceWhenItPassesOverItTwice()
        {
            EngineLoop.Reset();
            LuaScriptMgr lua = NewLua();
            try
            {
                // The area takes the enemy by its object tag: the enemy's controller collider.
                EnemyData enemy = MakeEnemy(new Vector3(300, 0, 0));
                // The CharacterController gives the root the collider the area matches by object
                // tag.
                enemy.gameObject.AddComponent<CharacterController>();

                GameObject area = new GameObject("Area");
                area.AddComponent<BoxCollider>().isTrigger = true;
                area.AddComponent<GObjectDespawner>();
                area.AddComponent<GAreaOnHitterEnableTrigger>();
                // The area is placed directly on the enemy, so it hits on its first frames.
                GPositionSetter.SetPosition(area, new HitInfo { Damage = 400 }, new Vector3(300, 0, 0), Quaternion.identity);
                EngineLoop.Run(3);

                // The same activation sweeps off the enemy and back over it: no second hit.
                area.transform.position = Vector3.zero;
                EngineLoop.Run(3);
                area.transform.position = new Vector3(300, 0, 0);
                EngineLoop.Run(3);
                Assert.True(EngineLoop.LoggedErrors.Count == 0, string.Join("\n", EngineLoop.LoggedErrors));
                // 700 is one hit of 300; a second pass counted as a new hit would leave 400.
                Assert.Equal(700, enemy.HP);
            }
            finally
            {
                lua.Destroy();
            }
        }

        [Fact]
        public void HitRunsEveryTriggerActionOnTheBullet()
        {
            EngineLoop.Reset();
            LuaScriptMgr lua = NewLua();
            try
            {
                MakeEnemy(new Vector3(300, 0, 0));
                // A prefab wakes its components in order on activation; knockback registers itself first.
                GameObject bullet = new GameObject("Bullet");
                // Components are added while inactive, in the order knockback, hitter, fire, so
                // one trigger action is registered before the hitter and one after it.
                bullet.SetActive(false);
                bullet.AddComponent<BoxCollider>().isTrigger = true;
                bullet.AddComponent<GObjectDespawner>();
                TriggerKnockback knockback = bullet.AddComponent<TriggerKnockback>();
                bullet.AddComponent<GOneTargetHitter>();
                TriggerFire fire = bullet.AddComponent<TriggerFire>();
                GPositionSetter.SetPosition(bullet, new HitInfo { Damage = 400 }, Vector3.zero, Quaternion.identity);
                EngineLoop.Run(2);
                bullet.transform.position = new Vector3(300, 0, 0);
                EngineLoop.Run(3);
                Assert.True(EngineLoop.LoggedErrors.Count == 0, string.Join("\n", EngineLoop.LoggedErrors));
                // Both flags must be set: the action added before the hitter and the one added
                // after it.
                Assert.True(knockback.IsExecuted && fire.IsExecuted);
            }
            finally
            {
                lua.Destroy();
            }
        }

        [Fact]
        public void HealBuffAddsTheExactPercentOfMaxHp()
        {
            EngineLoop.Reset();
            // No Lua is started here; the heal is driven only by the messenger broadcast.
            EnemyData unit = MakeEnemy(Vector3.zero);
            // MaxHP is 500, the base of the percent; HP starts at 100 so the result stays below
            // the maximum.
            unit.MaxHP = 500;
            unit.HP = 100;
            unit.GetComponent<MSGameObject>().ComponentsObject.AddComponent<ActionBuff>();
            // What SkillHeal sends: a 30% heal of 500 is 150.
            GMessenger<int, string, IGBuff>.Broadcast("HPUp", 30, null, unit);
            // 100 plus the 150 heal.
            Assert.Equal(250, unit.HP);
        }

        [Fact]
        public void ShieldBuffTakesItsShareOfAHitAndLetsTheRestThrough()
        {
            EngineLoop.Reset();
            BuffTable.Clear();
            try
            {
                // Shield: 30% of each hit absorbed, at most 20% of max HP let through a hit.
                BuffTable.Load("ID,Name,DurationString,IntervalString,HaloRangeString,BuffActions\r\n9001,Shield,30000,,,Shield 3000 2000 0 False 0\r\n");
                Target unit = new GameObject("Unit").AddComponent<Target>();
                unit.Setup(new BigTargetInfo());
                // Level 1, with the unit itself as the source of its own shield.
                Assert.Equal(Err.Ok, unit.AddBuff(9001, 1, unit));
                Damage damage = new Damage();
                // A null attacker and the unit's own info are enough for HandleDamage here.
                damage.Init(null, unit.GetUnitInfo());
                damage.Value = 100;
                unit.HandleDamage(null, damage);
                // 30 of the 100 is absorbed and 70 passes, under the 200 cap for 1000 max HP: 1000
                // - 70 = 930.
                Assert.Equal(930, unit.GetHp());
            }
            finally
            {
                BuffTable.Clear();
            }
        }

        [Fact]
        public void TwoSkillsWithTheSamePassiveBuffLeaveOneBuffOnTheUnit()
        {
            EngineLoop.Reset();
            BuffTable.Clear();
            SkillTable.Clear();
            try
            {
                BuffTable.Load("ID,Name,DurationString,IntervalString,HaloRangeString,BuffActions\r\n9002,Might,0,,,Attr ap_a 50 0\r\n");
                // Both skills name passive buff 9002, so starting their passives would add the
                // same buff twice without deduplication.
                SkillTable.Load("ID,Name,MaxLevel,PassiveBuffID\r\n301,Aura,1,9002\r\n302,Banner,1,9002\r\n");
                TargetInfo info = new TargetInfo();
                info.SetSkill(301);
                info.SetSkill(302);
                Target unit = new GameObject("Unit").AddComponent<Target>();
                unit.Setup(info);
                // What StartAI does on the unit's first start.
                unit.StartAllPassiveSkillBuffs();
                // A single buff shows the second skill reused the first one's buff.
                Assert.Single(unit.BuffList);
                // The list entry and the PassiveBuffs entry keyed by buff ID are the same
                // instance.
                Assert.Same(unit.BuffList[0], unit.PassiveBuffs[9002]);
            }
            finally
            {
                BuffTable.Clear();
                SkillTable.Clear();
            }
        }

        [Fact]
        public void CriticalUpSkillTakesItsBuffBackOnceHpFallsUnderItsPercent()
        {
            EngineLoop.Reset();
            EnemyData unit = MakeEnemy(Vector3.zero);
            unit.GetComponent<MSGameObject>().ComponentsObject.AddComponent<ActionBuff>();
            // The skill under the unit finds it as its owner.
            MSSkill skill = new GameObject("Skill").AddComponent<MSSkill>();
            skill.transform.SetParent(unit.transform);
            MSSkillInfo info = new MSSkillInfo();
            // A 50% threshold and a critical bonus of 30.
            info.PowerPercent = 50;
            info.PowerAdd = 30;
            skill.Property = info;
            // Three frames let the skill attach to its owner before the critical skill reads it.
            EngineLoop.Run(3);

            // At full HP the critical goes up by 30; at 400 of 1000 HP, under 50%, it is taken back.
            new GameObject("CriticalUp").AddComponent<SkillCriticalUp>().SendMessage("OnSetInfo", skill);
            Assert.Equal(30f, unit.CriticalUp);
            // 400 of 1000 is 40%, under the 50% threshold.
            unit.HP = 400;
            // Two frames let the skill see the lower HP and remove the bonus.
            EngineLoop.Run(2);
            Assert.Equal(0f, unit.CriticalUp);
        }

        [Fact]
        public void EndingASlowPutsTheSharedColourBackToWhite()
        {
            EngineLoop.Reset();
            LuaScriptMgr lua = NewLua();
            try
            {
                EnemyData enemy = MakeEnemy(Vector3.zero);
                // The shared-info component holds the colour that a hit flash returns to.
                MSObjectShareInof share = enemy.gameObject.AddComponent<MSObjectShareInof>();
                SkeletonAnimation skel = new GameObject("Model").AddComponent<SkeletonAnimation>();
                skel.transform.SetParent(enemy.transform, false);
                // A skeleton built from an empty data asset, giving the slow a colour to tint.
                skel.skeleton = new Spine.Skeleton(ScriptableObject.CreateInstance<SkeletonDataAsset>().GetSkeletonData(true));
                GameObject comps = enemy.GetComponent<MSGameObject>().ComponentsObject;
                ActionSlow slow = comps.AddComponent<ActionSlow>();
                slow.Slow(5f, 100);
                // While slowed, the stored colour is the slow tint, which a hit flash would return
                // to.
                Assert.Equal(slow.SlowColor, share.OrignalColor);
                // A pooled unit is disabled mid-slow: the hit flash must not bring the slow tint back.
                comps.SetActive(false);
                // Disabling the components object ends the slow: the blue channel and the stored
                // colour are back to white.
                Assert.Equal(1f, skel.skeleton.b);
                Assert.Equal(Color.white, share.OrignalColor);
            }
            finally
            {
                lua.Destroy();
            }
        }

        [Fact]
        public void HitFlashEndsOnTheStoredColour()
        {
            EngineLoop.Reset();
            LuaScriptMgr lua = NewLua();
            lua.Start();
            try
            {
                new GameObject("Sound").AddComponent<SoundController>();
                GameObject go = new GameObject("Monster");
                // A stored colour different from white, so the test can tell a return to it from a
                // plain reset.
                go.AddComponent<MSObjectShareInof>().OrignalColor = new Color(1f, 0.5f, 0.2f);
                GameObject model = new GameObject("Model");
                // The unit finds its model by the MainModel tag.
                model.tag = "MainModel";
                model.transform.parent = go.transform;
                SkeletonAnimation skel = model.AddComponent<SkeletonAnimation>();
                skel.skeletonDataAsset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
                Target unit = go.AddComponent<Target>();
                unit.Setup();
                unit.UnitShow.Start(0.1f, 0f, 0f);
                // Mid-flash the green channel is 0.4, not the stored 0.5, so the flash tint is
                // visibly applied.
                Assert.Equal(0.4f, skel.skeleton.g);
                EngineLoop.RunSeconds(0.3f);
                // After 0.3 seconds all three channels must equal the stored colour exactly.
                Assert.Equal(new float[] { 1f, 0.5f, 0.2f }, new[] { skel.skeleton.r, skel.skeleton.g, skel.skeleton.b });
            }
            finally
            {
                lua.Destroy();
            }
        }
    }
}
