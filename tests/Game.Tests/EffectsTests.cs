/*
 * Drives gameplay effect, skill, trigger and UI components through EngineLoop. Each test calls
 * EngineLoop.Reset first so it starts from a fresh loop and error log. Tests build GameObjects by
 * hand and fill private serialized fields by reflection where the component expects a prefab to
 * supply them. They then advance time with RunSeconds, Run or RunUntil and assert on transforms,
 * labels, flags and pools. MakeTarget and MakeSkill give the missile and trigger tests a live
 * enemy and a skill aimed at it. Tests that touch Battle.Instance or a LuaScriptMgr undo that
 * state in finally blocks.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class EffectsTests
    {
        /// <summary>
        /// Builds an enemy whose data has HP 10, so it counts as alive. The test that kills its
        /// target does so by setting HP to 0 on this same MSGameObjectData.
        /// </summary>
        static Transform MakeTarget(Vector3 pos)
        {
            GameObject root = new GameObject("Enemy");
            root.AddComponent<MSGameObjectData>().HP = 10;
            root.transform.position = pos;
            return root.transform;
        }

        /// <summary>
        /// Gives the skill speed 400 and a target transform; every other MSSkillInfo property keeps
        /// its default value.
        /// </summary>
        static MSSkill MakeSkill(Transform target)
        {
            MSSkill skill = new GameObject("Skill").AddComponent<MSSkill>();
            MSSkillInfo info = new MSSkillInfo();
            info.Speed = 400;
            skill.Property = info;
            skill.TargetTrans = target;
            return skill;
        }

        [Fact]
        public void GuidedMissileRisesByTweenThenReachesItsTarget()
        {
            EngineLoop.Reset();
            Transform target = MakeTarget(new Vector3(500, 100, 0));
            GameObject missile = new GameObject("Missile");
            GGuidedMissileMove move = missile.AddComponent<GGuidedMissileMove>();
            // Distance 100 along Direction up over ShootOutTime 0.5 s means that at 0.25 s the
            // rise is part done.
            move.Distance = 100;
            move.Direction = Vector3.up;
            move.ShootOutTime = 0.5f;
            // The skill hands itself to the missile as it places it.
            GPositionSetter.SetPosition(missile, MakeSkill(target), Vector3.zero, Quaternion.identity);

            // The launch tween moves only along Direction; the chase starts when it calls back.
            EngineLoop.RunSeconds(0.25f);
            // At 0.25 s, x must still be 0 and y strictly between 1 and 99. This shows the launch
            // is tweened and the chase toward x 500 has not yet begun.
            Assert.Equal(0f, missile.transform.position.x, 3);
            Assert.InRange(missile.transform.position.y, 1f, 99f);
            // RunUntil reports false if the missile has not closed to within 25 units of the
            // target at (500, 100) inside the limit of 300 passed to it.
            Assert.True(EngineLoop.RunUntil(() => Vector3.Distance(missile.transform.position, target.position) < 25, 300));
        }

        [Fact]
        public void GuidedMissileFacingLeftFliesOnPastATargetThatDied()
        {
            EngineLoop.Reset();
            Transform target = MakeTarget(new Vector3(-500, 300, 0));
            GameObject missile = new GameObject("Missile");
            GGuidedMissileMove move = missile.AddComponent<GGuidedMissileMove>();
            move.Distance = 100;
            move.Direction = Vector3.up;
            move.ShootOutTime = 0.2f;
            // A yaw of 180 degrees faces the missile left, toward the target at x -500.
            GPositionSetter.SetPosition(missile, MakeSkill(target), Vector3.zero, Quaternion.Euler(0, 180, 0));
            // 0.5 s is well past the 0.2 s launch tween, so the chase is under way before the
            // target dies.
            EngineLoop.RunSeconds(0.5f);

            // The target dies on the way: the missile gives it up and flies on to the left,
            // without turning back.
            float x = missile.transform.position.x;
            target.GetComponent<MSGameObjectData>().HP = 0;
            EngineLoop.RunSeconds(0.5f);
            // The missile must travel more than 150 units further left in 0.5 s. Stopping, or
            // turning back toward the dead target, fails this.
            Assert.True(missile.transform.position.x < x - 150);
        }

        [Fact]
        public void CurvedShotAimedSlightlyDownKeepsFacingItsTarget()
        {
            EngineLoop.Reset();
            Transform target = MakeTarget(new Vector3(600, -100, 0));
            MSSkill skill = MakeSkill(target);
            skill.TargetPosition = target.position;
            // A roll of -10 degrees aims the skill slightly below the horizontal, toward the
            // target lying below and to the right at (600, -100).
            skill.transform.rotation = Quaternion.Euler(0, 0, -10);
            GameObject shot = new GameObject("Shot");
            shot.AddComponent<GMoveCurveToTarget>();
            // StartRotation is read after the roll is set, so any rotation it derives from the
            // skill sees the -10 degrees.
            GPositionSetter.SetPosition(shot, skill, Vector3.zero, skill.StartRotation);

            // On its way the shot turns from its launch angle to the target's, never backwards.
            for (int i = 0; i < 40 && shot.transform.position.x < 550; i++)
            {
                EngineLoop.Run(1);
                Assert.True(shot.transform.right.x > 0.5f);
            }
            // Reaching x 550 is required, so the shot has to arrive within the 40-frame budget,
            // not just keep its heading.
            Assert.True(shot.transform.position.x >= 550);
        }

        [Fact]
        public void PhotoShopDownloadsAFaceOnceThenServesItFromItsDiskCache()
        {
            EngineLoop.Reset();
            // A unique temp folder per run, with persistentDataPath inside it, keeps this test's
            // disk cache separate from other runs and lets it all be deleted at the end.
            string dir = Path.Combine(Path.GetTempPath(), "photoshop-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Application.persistentDataPath = Path.Combine(dir, "persistent");
            string file = Path.Combine(dir, "face.png");
            // A PNG header of a 64 x 32 image.
            File.WriteAllBytes(file, new byte[] { 0x89, 0x50, 0x4E, 0x47, 13, 10, 26, 10, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 64, 0, 0, 0, 32 });
            string link = "file://" + file;

            GameObject face = new GameObject("Face");
            GDownloadTexture download = face.AddComponent<GDownloadTexture>();
            GDownloadTexture.SetFaceTexture(face, link);
            // Three frames are given for the load to finish and the texture to be assigned.
            EngineLoop.Run(3);
            Assert.Equal(64, download.Tex.width);
            // Assert.Same checks that the UITexture on the same object shows the very texture
            // instance the component holds, not a copy.
            Assert.Same(download.Tex, face.GetComponent<UITexture>().mainTexture);

            // A new session finds the link in the cache after the original is gone.
            File.Delete(file);
            EngineLoop.Reset();
            face = new GameObject("Face");
            download = face.AddComponent<GDownloadTexture>();
            // The source file is already deleted, so this second SetFaceTexture can only succeed
            // from what the first run stored under persistentDataPath.
            GDownloadTexture.SetFaceTexture(face, link);
            EngineLoop.Run(3);
            // Height is checked this time, so both dimensions from the header are shown to be read
            // back.
            Assert.Equal(32, download.Tex.height);
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Writes a private instance field declared on SkillButton, looked up by name. GetField
        /// returns null for a misspelt or renamed field, which makes SetValue throw a
        /// NullReferenceException.
        /// </summary>
        static void Set(object o, string field, object value)
        {
            typeof(SkillButton).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, value);
        }

        [Fact]
        public void SkillButtonCoolsDownOverTheSkillsCoolTime()
        {
            EngineLoop.Reset();
            GameObject owner = new GameObject("Hero");
            owner.AddComponent<MSGameObject>();
            owner.AddComponent<MSGameObjectData>();
            MSSkill skill = new GameObject("Skill").AddComponent<MSSkill>();
            skill.transform.SetParent(owner.transform);
            MSSkillInfo info = new MSSkillInfo();
            // The cooldown is 4 s. The 3 frames run below let the skill and its owner's components
            // start before the button is built.
            info.CoolTime = 4;
            info.AttackType = -1;
            skill.Property = info;
            EngineLoop.Run(3);

            GameObject go = new GameObject("SkillButton");
            // Unity defers a component's Awake and OnEnable while its object is inactive. All
            // private references are therefore in place before SetActive(true) wakes the button.
            go.SetActive(false);
            // Serialized references, as the button's prefab holds them.
            SkillButton button = go.AddComponent<SkillButton>();
            UILabel label = new GameObject("CoolTime").AddComponent<UILabel>();
            GameObject end = new GameObject("End");
            GameObject reserve = new GameObject("Reserve");
            end.SetActive(false);
            reserve.SetActive(false);
            Set(button, "_progressSprite", new GameObject("Progress").AddComponent<UISprite>());
            Set(button, "_globalProgressSprite", new GameObject("Global").AddComponent<UISprite>());
            Set(button, "_coolTimeLabel", label);
            Set(button, "_endCooltimeEffect", end);
            Set(button, "_reserveFire", reserve);
            button._skill = skill;
            go.SetActive(true);
            int message = 0;
            // The lambda stores the last int sent on the channel, so the refusal code can be
            // asserted.
            GCallback<int> onMessage = m => message = m;
            GMessenger<int>.AddListener("InGameSystemMessage", onMessage);

            button.Click();
            // After 1.2 s of the 4 s cooldown, 2.8 s remain. The label shows 3 for that, and
            // CoolTimeProgress falls between 2 and 3.
            EngineLoop.RunSeconds(1.2f);
            Assert.True(label.enabled);
            Assert.Equal("3", label.text);
            Assert.InRange(skill.CoolTimeProgress, 2f, 3f);
            // A press while cooling is refused with system message 90401.
            button.Click();
            Assert.Equal(90401, message);
            // Four more seconds runs past the end of the cooldown. The listener is then removed so
            // later tests do not write into this test's local.
            EngineLoop.RunSeconds(4f);
            GMessenger<int>.RemoveListener("InGameSystemMessage", onMessage);
            // At the end of the cooldown, progress is back to 0, the count label is hidden and the
            // end effect object is active.
            Assert.Equal(0f, skill.CoolTimeProgress);
            Assert.False(label.enabled);
            Assert.True(end.activeSelf);
        }

        [Fact]
        public void WeaponAimsByTheDirectionItsObserverReceived()
        {
            EngineLoop.Reset();
            GameObject hero = new GameObject("Hero");
            MSGameObject unit = hero.AddComponent<MSGameObject>();
            GameObject weapon = new GameObject("Weapon");
            weapon.transform.SetParent(hero.transform);
            GObjectLookAtTargetDetail look = weapon.AddComponent<GObjectLookAtTargetDetail>();
            // With axis Z and DefaultAngle 30, facing right rests the weapon at 30 degrees. Facing
            // left mirrors it to 180 - 30 = 150.
            look.Axis = EAxis.Z;
            look.DefaultAngle = 30;
            // SendMessage calls InitComponent on each component of the weapon object that defines
            // it.
            weapon.SendMessage("InitComponent");

            unit.CurDirection = MSDirection.Left;
            // Angles are asserted right after assigning TargetTrans, with no frame run. Null is
            // reassigned after each direction change so the setter re-reads CurDirection.
            look.TargetTrans = null;
            Assert.Equal(150f, weapon.transform.localRotation.eulerAngles.z, 2);
            unit.CurDirection = MSDirection.Right;
            look.TargetTrans = null;
            Assert.Equal(30f, weapon.transform.localRotation.eulerAngles.z, 2);

            GameObject target = new GameObject("Target");
            target.transform.position = new Vector3(100, 100, 0);
            look.TargetTrans = target.transform;
            // A target at (100, 100) from the weapon at the origin gives atan2(100, 100) = 45
            // degrees.
            Assert.Equal(45f, weapon.transform.localRotation.eulerAngles.z, 2);
        }

        [Fact]
        public void HitTriggerPlaysTheGodrayDirectingToItsEnd()
        {
            EngineLoop.Reset();
            GameObject cam = new GameObject("Camera");
            // The camera stays inactive while its components are added, so their Awake sees an
            // orthographic camera and the image camera object already set.
            cam.SetActive(false);
            cam.AddComponent<Camera>().orthographic = true;
            FromCameraPositionUtil util = cam.AddComponent<FromCameraPositionUtil>();
            PP_Godrays rays = cam.AddComponent<PP_Godrays>();
            rays.ImageCameraObject = new GameObject("ImageCamera");
            // The godrays effect starts disabled; the assertions below show the directing enabling
            // it during the play and disabling it afterwards.
            rays.enabled = false;
            cam.SetActive(true);
            // The directing waits disabled, with its serialized references, on the manager's object.
            GameObject directings = new GameObject("Directings");
            directings.SetActive(false);
            // The directing gets its camera utility and godrays through reflection. It is disabled
            // before its object activates, so it stays idle until a trigger starts it.
            DirectingGodray godray = directings.AddComponent<DirectingGodray>();
            typeof(DirectingGodray).GetField("_camUtil", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(godray, util);
            typeof(DirectingGodray).GetField("_godrays", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(godray, rays);
            godray.enabled = false;
            directings.SetActive(true);

            // The skill hands the directing to its bullet; the bullet's hit starts it.
            GameObject bullet = new GameObject("Bullet");
            bullet.SetActive(false);
            bullet.transform.position = new Vector3(2, 0, 0);
            TriggerGodrays trigger = bullet.AddComponent<TriggerGodrays>();
            trigger.Directing = godray;
            bullet.SetActive(true);
            // IsReady holds as soon as the bullet activates, before any hit.
            Assert.True(godray.IsReady);
            // The hit target sits at the origin while the bullet is at x 2.
            trigger.DoAction(MakeTarget(Vector3.zero));
            Assert.True(godray.IsOn);

            // 1 s delay, 1 s rise to InIntensity 6, 1 s fall to OutIntensity 0, then Off.
            EngineLoop.RunSeconds(1.5f);
            Assert.True(rays.enabled);
            // At 1.5 s, half of the 1 s rise toward 6 has run, so intensity near 3 falls in 2 to
            // 4. A centerX above 0.5 puts the ray centre right of screen middle, consistent with
            // the bullet at x 2 right of the camera at the origin.
            Assert.InRange(rays.intensity, 2f, 4f);
            Assert.True(rays.centerX > 0.5f);
            EngineLoop.RunSeconds(1f);
            // At 2.5 s, halfway down from 6 to 0, intensity is again near 3. Gamma is checked to
            // three places.
            Assert.InRange(rays.intensity, 2f, 4f);
            Assert.Equal(3f, rays.gamma, 3);
            EngineLoop.RunSeconds(1f);
            // By 3.5 s the fall has ended, so the directing reports off and both the effect and
            // its image camera are disabled.
            Assert.False(godray.IsOn);
            Assert.False(rays.enabled);
            Assert.False(rays.ImageCameraObject.activeSelf);
            // No error may have been logged during the whole play.
            Assert.Empty(EngineLoop.LoggedErrors);
        }

        [Fact]
        public void BlurTriggerOfABulletWhoseSkillHasNoDirectingHitsWithoutError()
        {
            EngineLoop.Reset();
            // A skill whose row names no directing hands none to its bullet.
            TriggerBlur trigger = new GameObject("Bullet").AddComponent<TriggerBlur>();
            // DoAction runs with Directing left unset and must still mark the trigger executed.
            trigger.DoAction(MakeTarget(Vector3.zero));
            Assert.True(trigger.IsExecuted);
        }

        [Fact]
        public void ChargeNumberCountsUpToItsValue()
        {
            EngineLoop.Reset();
            GameObject go = new GameObject("Gold");
            UILabel label = go.AddComponent<UILabel>();
            ChargeNumber number = go.AddComponent<ChargeNumber>();
            // Init shows its value at once, with no count-up.
            number.Init(10);
            Assert.Equal("10", label.text);

            number.Value = 110;
            // Counting from 10 to 110, the label at 0.75 s must read 50 to 70. The midpoint 60
            // lies in that range, consistent with a count of about 1.5 s that has settled on 110
            // by 1.75 s.
            EngineLoop.RunSeconds(0.75f);
            int shown = int.Parse(label.text);
            Assert.InRange(shown, 50, 70);
            EngineLoop.RunSeconds(1f);
            Assert.Equal("110", label.text);
        }

        [Fact]
        public void SkillObjectReportsItsObjectHPAsMaxHP()
        {
            EngineLoop.Reset();
            GameObject owner = new GameObject("Hero");
            owner.AddComponent<MSGameObject>();
            owner.AddComponent<MSGameObjectData>();
            MSSkill skill = new GameObject("Skill").AddComponent<MSSkill>();
            skill.transform.SetParent(owner.transform);
            MSSkillInfo info = new MSSkillInfo();
            // The skill's HP of 40 becomes the object's MaxHP. KeepAttackTime is set to 5 as well.
            info.HP = 40;
            info.KeepAttackTime = 5;
            skill.Property = info;
            EngineLoop.Run(3);

            GameObject turret = new GameObject("Turret");
            turret.SetActive(false);
            MSGameObject unit = turret.AddComponent<MSGameObject>();
            // m_componentsObject is pointed at the turret itself, before activation, so the unit's
            // components are looked up on this object.
            typeof(MSGameObject).GetField("m_componentsObject", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(unit, turret);
            SkillObject obj = turret.AddComponent<SkillObject>();
            turret.SetActive(true);
            // OnSetInfo receives the skill. Afterwards HP 40 minus 10 leaves HP at 30, while MaxHP
            // stays at 40.
            turret.SendMessage("OnSetInfo", skill);
            obj.HP -= 10;
            Assert.Equal(30, obj.HP);
            Assert.Equal(40, obj.MaxHP);
        }

        /// <summary>
        /// Starts with IgnoreSearch true and lets the test read it, so the moment the type-3
        /// trigger clears it can be observed.
        /// </summary>
        private class GuardData : MSGameObjectData
        {
            bool _ignore = true;
            public override bool IgnoreSearch { get { return _ignore; } set { _ignore = value; } }
        }

        [Fact]
        public void PrisonerTriggerCountsDeadEnemiesItFindsAndAllDeadOpensSearch()
        {
            EngineLoop.Reset();
            // Battle.Instance is shared across tests. It is cleared here and paused and cleared
            // again in finally, even when an assertion fails.
            Battle.Instance.Clear();
            try
            {
                Battle.Instance.MainHero = new GameObject("Hero").AddComponent<HeroObject>();
                Battle.Instance.Start();
                // Prisoner 5 is held by an enemy that has died; the rescan finds it by its tag.
                GameObject held = new GameObject("Holder");
                held.tag = "Enemy";
                held.AddComponent<MSGameObjectData>().HP = 0;
                held.AddComponent<MSGameObject>().ID = 5;
                TriggerType rescue = new GameObject("Rescue").AddComponent<TriggerType>();
                rescue.Type = TriggerType.Trigger_Type.trigger_type_06;
                rescue.TriggerBox = new GameObject("Box");
                // Only prisoner 5 has a dead holder tagged Enemy, so the rescan removes 5 and
                // leaves 6.
                rescue.DumZom.AddRange(new[] { 5, 6 });
                rescue.Prepare();
                EngineLoop.RunSeconds(1f);
                Assert.Equal(new[] { 6 }, rescue.DumZom.ToArray());

                // Type 3 waits for every listed enemy, even when they die on different frames.
                MSGameObject[] guards = new MSGameObject[2];
                TriggerType open = new GameObject("Open").AddComponent<TriggerType>();
                open.Type = TriggerType.Trigger_Type.trigger_type_03;
                open.TriggerBox = new GameObject("Box3");
                for (int i = 0; i < 2; i++)
                {
                    GameObject g = new GameObject("Guard");
                    // Guard 0 starts dead with HP 0 and guard 1 alive with HP 1, so the two die on
                    // different frames.
                    g.AddComponent<GuardData>().HP = i;
                    guards[i] = g.AddComponent<MSGameObject>();
                    open.Enemy.Add(g);
                }
                open.Prepare();
                EngineLoop.RunSeconds(0.2f);
                // While guard 1 lives, the search stays closed.
                Assert.True(guards[1].GameObjectData.IgnoreSearch);
                guards[1].GameObjectData.HP = 0;
                EngineLoop.RunSeconds(0.2f);
                // Once guard 1 also dies, IgnoreSearch is cleared; guard 0, dead the longest, is
                // the one checked.
                Assert.False(guards[0].GameObjectData.IgnoreSearch);
            }
            finally
            {
                Battle.Instance.Pause();
                Battle.Instance.Clear();
            }
        }

        private class ExitReceiver : MonoBehaviour
        {
            /// <summary>
            /// Counts SlugLeft calls; SendMessage reaches this method even though it is private.
            /// </summary>
            public int Exits;
            void SlugLeft() { Exits++; }
        }

        [Fact]
        public void TriggerBoxSendsTheExitWhenItsSlugIsGone()
        {
            EngineLoop.Reset();
            GameObject go = new GameObject("Box");
            go.SetActive(false);
            TriggerBox box = go.AddComponent<TriggerBox>();
            // Tags.Slug sits at index 1, so EnterCol[1] and EnterObjects[1] below form the slug's
            // slot.
            box.tagNames = new[] { Tags.Hero, Tags.Slug };
            TriggerObject send = new TriggerObject();
            send.TriggerSendOb = new GameObject("Door");
            ExitReceiver door = send.TriggerSendOb.AddComponent<ExitReceiver>();
            send.triggerExit = "SlugLeft";
            box.TriggerSendOb = new[] { send };
            go.SetActive(true);
            // A slug was recorded inside and has since gone without an exit.
            box.EnterCol[1] = true;
            // The recorded slug is a fresh object with no collider in the box, so no exit event
            // will ever arrive for it.
            box.EnterObjects[1] = new GameObject("Slug").transform;
            // 3.5 s covers one three-second check.
            EngineLoop.RunSeconds(3.5f);
            Assert.False(box.EnterCol[1]);
            // Exactly one exit shows the check cleared the slot and sent once, not once per frame.
            Assert.Equal(1, door.Exits);
        }

        [Fact]
        public void TriggerBoxesWatchingTheHeroAloneRunTheirChecksWithoutError()
        {
            EngineLoop.Reset();
            GameObject go = new GameObject("Box");
            go.SetActive(false);
            // A single tag gives these boxes no second slot, so the periodic slug check must cope
            // with its absence.
            go.AddComponent<TriggerBox>().tagNames = new[] { Tags.Hero };
            GameObject bossGo = new GameObject("BossBox");
            bossGo.SetActive(false);
            bossGo.AddComponent<BossTriggerBox>().tagNames = new[] { Tags.Hero };
            go.SetActive(true);
            bossGo.SetActive(true);
            // The slug slot is checked every three seconds, and these boxes have none.
            EngineLoop.RunSeconds(3.5f);
            Assert.Empty(EngineLoop.LoggedErrors);
        }

        [Fact]
        public void TraceMissileWeavesAboveThenBelowItsHeading()
        {
            EngineLoop.Reset();
            BulletTranceMissileCurve missile = new GameObject("Missile").AddComponent<BulletTranceMissileCurve>();
            BindingFlags f = BindingFlags.Instance | BindingFlags.NonPublic;
            // _cachedTrans is declared on the NewBullet base type, so the field is looked up there
            // and not on BulletTranceMissileCurve.
            typeof(NewBullet).GetField("_cachedTrans", f).SetValue(missile, missile.transform);
            // The list is fetched once, and Count is re-read each pass, so the loop relies on
            // SetMissileMovePath refilling this same list object.
            var points = (System.Collections.Generic.List<Vector3>)typeof(BulletTranceMissileCurve).GetField("moveTurnTarget2", f).GetValue(missile);
            // One or two weave points at random toward a target ahead on the heading.
            do
            {
                // The target at x 900 is set before every attempt, so each retry starts from the
                // same input.
                typeof(BulletTranceMissileCurve).GetField("m_targetPosition", f).SetValue(missile, new Vector3(900, 0, 0));
                typeof(BulletTranceMissileCurve).GetMethod("SetMissileMovePath", f).Invoke(missile, null);
            } while (points.Count < 2);
            // The first weave point must lie 50 to 100 above the heading and the second 50 to 100
            // below it.
            Assert.InRange(points[0].y, 50f, 100f);
            Assert.InRange(points[1].y, -100f, -50f);
        }

        [Fact]
        public void RemovedEffectGoesBackToItsPool()
        {
            EngineLoop.Reset();
            // NewPrefab registers the path, so CreateGameObjectNew can load BuffGlow from Effect/
            // into the MSEffect pool.
            Resources.NewPrefab("Effect/BuffGlow");
            Transform effect = MSObjectGenerator.Instance.CreateGameObjectNew("MSEffect", "Effect/", "BuffGlow");
            MSUnitObject unit = new GameObject("Unit").AddComponent<MSUnitObject>();
            // The effect is removed through a unit it was never attached to, and IsSpawned must
            // then report it despawned.
            unit.RemoveEffect(effect.gameObject);
            Assert.False(PathologicalGames.PoolManager.Pools["MSEffect"].IsSpawned(effect));
        }

        [Fact]
        public void WeaponEffectSetAgainSendsTheOldOneBackToItsPool()
        {
            EngineLoop.Reset();
            // The Lua manager is started before the weapon is used and destroyed in finally,
            // whatever the outcome.
            LuaScriptMgr lua = new LuaScriptMgr();
            try
            {
                lua.Start();
                Resources.NewPrefab("Effect/MuzzleFlash");
                Resources.NewPrefab("Effect/MuzzleFire");
                WeaponDefaultEffect weapon = new GameObject("Weapon").AddComponent<WeaponDefaultEffect>();
                weapon.SetEffect("MuzzleFlash");
                GameObject first = weapon.EffectObject;
                weapon.SetEffect("MuzzleFire");
                // The first effect must be despawned into the MSEffect pool, and its replacement
                // parented directly to the weapon's transform.
                Assert.True(SpawnManager.IsDespawn(EPoolTypes.MSEffect, first.transform));
                Assert.Same(weapon.transform, weapon.EffectObject.transform.parent);
            }
            finally
            {
                lua.Destroy();
            }
        }

        [Fact]
        public void DelayedStrikeEffectHidesAgainAfterItsDuration()
        {
            // Hidden on layer 9 for its 0.3 s delay, shown, then hidden again once its 1 s has run.
            EngineLoop.Reset();
            GameObject fx = new GameObject("StrikeFx");
            fx.AddComponent<Assets.Scripts.StrikeFxDelay>();
            Assert.Equal(9, fx.layer);
            // 0.5 s is past the 0.3 s delay but before the effect ends at 0.3 + 1 = 1.3 s. The
            // later total of 1.7 s is past that end.
            EngineLoop.RunSeconds(0.5f);
            Assert.Equal(0, fx.layer);
            EngineLoop.RunSeconds(1.2f);
            Assert.Equal(9, fx.layer);
        }
    }
}
