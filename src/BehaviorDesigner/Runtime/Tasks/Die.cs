/*
 * Behavior-tree action that plays a unit's death. On start it marks the unit dead, scores it,
 * broadcasts death messages and disables its colliders. It then plays a death animation named by
 * CreateAnimationName, which also spawns a death effect. Aircraft monsters instead fall along a
 * Bezier curve in OnUpdate until they touch ground. When the animation completes or the fall
 * lands, DespawnOwner removes a moving effect, spawns a residual effect and deactivates the unit
 * unless needIgnoreDeactive is set. OnEnd unsubscribes the Spine handlers and clears the flags
 * that keep OnStart to one pass per run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BehaviorDesigner;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using PathologicalGames;
using Spine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [HelpURLAttribute("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskCategory("Battle")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting." +
        " It will return success after the wait time has elapsed.")]
    public class Die : BaseAction
    {
        /// <summary>
        /// When true, the unit's GameObject stays active after death and the task can finish with
        /// Success once the animation has completed. When false, the object is deactivated and
        /// OnUpdate keeps returning Running.
        /// </summary>
        [Tooltip("Do you want to ignore deactive of the corpse?")]
        public SharedBool needIgnoreDeactive = false;

        /// <summary>
        /// Set at the end of OnStart and cleared in OnEnd, so a repeated OnStart in the same run
        /// returns at once and the handlers are not subscribed twice.
        /// </summary>
        protected bool isDying = false;
        /// <summary>
        /// Every collider under the unit, cached once in Init and toggled by
        /// SetAllColledersEnabled.
        /// </summary>
        protected Collider[] m_colliders = null;

        /// <summary>
        /// Set when CreateAnimationName swaps the unit to a death skeleton, and cleared again after
        /// Play in OnStart and in OnComplete.
        /// </summary>
        private bool m_isChangeSkeleton = false;
        
        /// <summary>
        /// Bezier inputs for the aircraft fall, set in OnStart: the start point, a point 500 units
        /// below it, and a sideways offset of plus or minus 400 with 250 down, added to the start.
        /// </summary>
        private Vector3 TargetPosition = Vector3.zero;
        private Vector3 StartPosition = Vector3.zero;
        private Vector3 CurvesControlValue = Vector3.zero;

        /// <summary>
        /// m_dieEffect is the spawned death effect and effectInfo its table row. When
        /// effectInfo.IsMove is set, the effect is parented to the unit, follows m_dieEffectBone
        /// and is despawned in DespawnOwner. Otherwise it sits at a world position and its
        /// auto-despawner handles it.
        /// </summary>
        private GameObject m_dieEffect;
        /// <summary>
        /// Residual effect spawned by monsterDeadHandle once the death is finished.
        /// </summary>
        private GameObject m_deadResidualEffect;
        private ResEffect effectInfo;
        private Bone m_dieEffectBone = null;

        /// <summary>
        /// isCompleted is set when the death animation completes for a dead unit. isFlying is true
        /// while an aircraft monster falls, and _accumulateTime is the curve parameter advanced in
        /// OnUpdate.
        /// </summary>
        private bool isCompleted = false;
        private float _accumulateTime;
        private bool isFlying = false;

        /// <summary>
        /// ParticlePlayer on m_dieEffect, added if missing and restarted in createDieEffect.
        /// </summary>
        ParticlePlayer effectPlayer = null;

        public override void Init()
        {
            base.Init();
            // Re-enabling the colliders here undoes the disabling that OnStart applies at death.
            m_colliders =  Unit.gameObject.GetComponentsInChildren<Collider>();
            SetAllColledersEnabled(true);
        }

        protected void SetAllColledersEnabled(bool _enable)
        {
            // Does nothing until Init has cached the colliders.
            if (m_colliders == null) return;

            for (int i = 0; i < m_colliders.Length; i++)
            {
                // CharacterController components are skipped and keep their state. OnUpdate still
                // reads Unit.Motion.CharController's center and height for the ground probe of a
                // falling aircraft.
                if (m_colliders[i] is CharacterController) continue;

                m_colliders[i].enabled = _enable;
            }
        }

        protected virtual void OnEvent(object _sender, Spine.EventTriggeredArgs _args)
        {
            // Any Spine event whose name contains Event_Shake gives a short camera shake on both
            // axes.
            if (_args.Event.Data.Name.Contains("Event_Shake"))
            {
                CameraShake._instance.Shake(CameraShake.Axis.Both, 0.04f, 0.05f);
            }
        }

        protected override void OnComplete(object _sender, Spine.CompleteArgs _args)
        {
            // A completion is ignored while the unit is not flagged dead, so it cannot despawn a
            // living unit.
            if (Unit.IsDead == false)
            {
                return;
            }

            if (m_isChangeSkeleton)
            {
                m_isChangeSkeleton = false;
            }

            // A falling aircraft is not despawned here. OnUpdate despawns it when it reaches
            // ground, so an animation that ends in mid-air leaves it falling.
            if (isFlying == false)
            {
                DespawnOwner();
            }
            
            // When needIgnoreDeactive is set, this flag lets OnUpdate return Success.
            isCompleted = true;
        }

        protected void DespawnOwner()
        {
            // Only a moving effect is handled here, because it is parented to the unit. Non-moving
            // effects are left to their auto-despawner.
            if (m_dieEffect != null && effectInfo != null && effectInfo.IsMove)
            {
                GObjectDespawner despawner = m_dieEffect.GetComponent<GObjectDespawner>();
                // Despawn is skipped when the pool already reports the effect as despawned, so it
                // is not returned twice.
                if (despawner != null && !SpawnManager.IsDespawn(EPoolTypes.MSEffect, m_dieEffect.transform))
                {
                    despawner.Despawn();
                }

                // The effect is reparented under the MSEffect pool's transform, so it is no longer
                // a child of the unit that is deactivated below.
                this.RetainEffectToPool();

                m_dieEffect = null;
                m_dieEffectBone = null;
            }

            // The residual effect is spawned before the needIgnoreDeactive check, so it appears
            // for both values of the flag.
            monsterDeadHandle();

            if (needIgnoreDeactive.Value) return;

            Unit.gameObject.SetActive(false);
        }

        /// <summary>
        /// Builds AnimationName for the death, picks effectInfo, then spawns the effect. Monsters
        /// go through a fallback chain: a skill-specific death animation, then the monster's own
        /// DieAni, then a parachute, bomb, knife or gun name built from the base state string.
        /// Items use Item_Die, and other units use the base state string.
        /// </summary>
        public override void CreateAnimationName()
        {
            // Clearing the shared builder first keeps text from an earlier name out of this one.
            aniNameBuilder.Length = 0;

            string baseStateStr = MSUtil.GetBaseStateStr(Unit.StateID, Unit);

            if (Unit.UnitType == UnitType.Monster)
            {
                string method = string.Empty;
                m_isChangeSkeleton = false;

                MonsterObject monster = Unit as MonsterObject;
                if (monster == null)
                {
                    AnimationName = baseStateStr.ToString();
                    return;
                }

                // Only normal monsters try the damaging skill's death animation and the Gun, Knife
                // and bomb names. Other monster types get only DieAni, and the name stays empty if
                // it is missing.
                if (monster.MonsterInfo.MonsterType == MonsterType.Normal)
                {
                    if (monster.DamagedSkill != null && monster.Res.IsHuman)
                    {
                        // The skeleton swap happens before the FindAnimation check below, so that
                        // check looks in the swapped model's data.
                        if (monster.DamagedSkill.DieSkeleton != null)
                        {
                            m_isChangeSkeleton = true;
                            monster.ChangeSkillDieModel();
                            this.CacheMainModel();
                        }

                        if (string.IsNullOrEmpty(monster.DamagedSkill.Res.SkillDieAni) == false)
                        {
                            // SkillDieAni is a '|'-separated list, and one entry is picked at
                            // random; Split always returns at least one element. The same index
                            // then selects from SkillDieEffect, falling back to entry 0 when that
                            // list is shorter. For example, three animations and two effects with
                            // index 2 give effect 0.
                            string[] anis = monster.DamagedSkill.Res.SkillDieAni.Split('|');
                            int index = 0;
                            if (anis.Length > 0)
                            {
                                index = Random.Range(0, anis.Length);
                                method = anis[index];
                            }

                            if (string.IsNullOrEmpty(monster.DamagedSkill.Res.SkillDieEffect) == false)
                            {
                                string[] effects = monster.DamagedSkill.Res.SkillDieEffect.Split('|');
                                if (index >= effects.Length)
                                {
                                    index = 0;
                                }
                                if (effects.Length > 0)
                                {
                                    // Each effect entry is parsed with Convert.ToInt32, which
                                    // throws on text that is not an integer.
                                    ResEffect item = EffectTable.Get(System.Convert.ToInt32(effects[index]));
                                    if (item != null)
                                    {
                                        effectInfo = item;
                                    }
                                }
                            }
                        }
                    }
                    // The skill animation is used only if it exists in the current skeleton.
                    // Otherwise the monster's own death setup is tried.
                    if (string.IsNullOrEmpty(method) == false && unit.MainModel.state.Data.skeletonData.FindAnimation(method) != null)
                    {
                        aniNameBuilder.Append(method);
                    }
                    else
                    {
                        if (monster.DieSkeleton != null)
                        {
                            m_isChangeSkeleton = true;
                            monster.ChangeDieModel();
                            this.CacheMainModel();
                        }
                        if (string.IsNullOrEmpty(monster.Res.DieAni) == false
                            && unit.MainModel.state.Data.skeletonData.FindAnimation(monster.Res.DieAni) != null)
                        {
                            aniNameBuilder.Append(monster.Res.DieAni);
                        }
                        else if (MSUtil.IsParachuting(unit))
                        {
                            // A parachuting unit gets Gun_ plus the base state string.
                            aniNameBuilder.Append("Gun");

                            aniNameBuilder.Append((object)"_");
                            aniNameBuilder.Append(baseStateStr);
                        }
                        else if (unit.DamagedSkill != null)
                        {
                            // The damaging skill's DieType picks the prefix. Bomb gives the name
                            // of BulletAttackType.Bomb, then Die_, then Back or Front. Knife gives
                            // Knife_ plus the base state, and any other type gives Gun_ plus the
                            // base state.
                            switch (unit.DamagedSkill.Res.DieType)
                            {
                                case DieType.Bomb:
                                    aniNameBuilder.Append((object)BulletAttackType.Bomb);
                                    aniNameBuilder.Append((object)"Die");
                                    aniNameBuilder.Append((object)"_");
                                    // Back is chosen when the unit faces the caster, as
                                    // IsLookAtPoint decides.
                                    if (IsLookAtPoint(unit.DamagedCaster.transform.position))
                                    {
                                        aniNameBuilder.Append((object)"Back");
                                    }
                                    else
                                    {
                                        aniNameBuilder.Append((object)"Front");
                                    }
                                    break;
                                case DieType.Knife:
                                    aniNameBuilder.Append("Knife");
                                    aniNameBuilder.Append((object)"_");
                                    aniNameBuilder.Append(baseStateStr);
                                    break;
                                default:
                                    aniNameBuilder.Append("Gun");
                                    aniNameBuilder.Append((object)"_");
                                    aniNameBuilder.Append(baseStateStr);
                                    break;
                            }

                            // Every animation whose name contains the built name is collected.
                            // With two or more matches one is picked at random: Gun_Stand, for
                            // example, matches both Gun_Stand and Gun_Stand2. With zero or one
                            // match, the built name is kept as it is.
                            List<string> anis = new List<string>();
                            List<Spine.Animation> anilist = unit.MainModel.state.Data.SkeletonData.Animations;
                            for (int i = 0, max = anilist.Count; i < max; ++i)
                            {
                                if (anilist[i].Name.Contains(aniNameBuilder.ToString()))
                                {
                                    anis.Add(anilist[i].Name);
                                }
                            }
                            if (anis.Count > 1)
                            {
                                aniNameBuilder.Remove(0, aniNameBuilder.Length);
                                aniNameBuilder.Append(anis[Random.Range(0, anis.Count)]);
                            }

                        }
                        else
                        {
                            aniNameBuilder.Append("Gun");

                            aniNameBuilder.Append((object)"_");
                            aniNameBuilder.Append(baseStateStr);
                        }
                    }
                }
                else
                {
                    if (monster.DieSkeleton != null)
                    {
                        m_isChangeSkeleton = true;
                        monster.ChangeDieModel();
                        this.CacheMainModel();
                    }
                    if (string.IsNullOrEmpty(monster.Res.DieAni) == false
                            && unit.MainModel.state.Data.skeletonData.FindAnimation(monster.Res.DieAni) != null)
                    {
                        aniNameBuilder.Append(monster.Res.DieAni);
                    }
                }
                AnimationName = aniNameBuilder.ToString();
                // The table fallbacks run only when no named skill effect was found. A DieEffect
                // of 0 or less looks the effect up by skeleton asset name and animation name; a
                // positive value is used as an effect id.
                if (effectInfo == null || string.IsNullOrEmpty(effectInfo.Name))
                {
                    if (monster.Res.DieEffect <= 0)
                    {
                        ResDieEffect dieEffectRes = DieEffectTable.GetEffect(unit.MainModel.skeletonDataAsset.name, AnimationName);
                        if (dieEffectRes != null && dieEffectRes.Effect > 0)
                        {
                            ResEffect item = EffectTable.Get(dieEffectRes.Effect);
                            if (item != null)
                            {
                                effectInfo = item;
                            }
                        }
                    }
                    else
                    {
                        ResEffect item = EffectTable.Get(monster.Res.DieEffect);
                        if (item != null)
                        {
                            effectInfo = item;
                        }
                    }
                }
            }
            else if (Unit.UnitType == UnitType.Item)
            {
                AnimationName = "Item_Die";

                ItemObject item = Unit as ItemObject;
                // The item's own DieEffect id is looked up only when it is positive.
                if (item.ItemInfo.Res.DieEffect > 0)
                {
                    effectInfo = EffectTable.Get(item.ItemInfo.Res.DieEffect);
                }
            }
            else
            {
                AnimationName = baseStateStr.ToString();
            }

            // Runs for every unit type, but spawns nothing unless effectInfo has a non-empty name.
            this.createDieEffect();
        }

        private void createDieEffect()
        {
            if (effectInfo != null && string.IsNullOrEmpty(effectInfo.Name) == false)
            {
                // The bone is looked up with the exact spelling DIe_Effects. When it is absent, a
                // moving effect sits at the unit's local origin.
                m_dieEffectBone = unit.MainModel.skeleton.FindBone("DIe_Effects");
                m_dieEffect = MSObjectGenerator.Instance.GenerateEffect(effectInfo.Name);
                if (m_dieEffect != null)
                {
                    GObjectAutoDespawner autoDespawner = m_dieEffect.GetComponent<GObjectAutoDespawner>();
                    if (autoDespawner != null)
                    {
                        // The auto-despawner runs only for non-moving effects, because moving ones
                        // are removed in DespawnOwner. Its callback, OnEffectPlayFinished,
                        // reparents only moving effects to the pool.
                        autoDespawner.enabled = effectInfo.IsMove == false;
                        autoDespawner.DespawnFunc = OnEffectPlayFinished;
                    }

                    if (effectInfo.IsMove)
                    {
                        // A moving effect becomes a child of the unit. It starts with the bone's
                        // world X and Y as local coordinates, and a Z one less than the unit's
                        // world Z.
                        m_dieEffect.transform.parent = Unit.gameObject.transform;
                        if (m_dieEffectBone != null)
                        {
                            m_dieEffect.transform.localPosition = new Vector3(m_dieEffectBone.WorldX, m_dieEffectBone.WorldY, gameObject.transform.position.z - 1);
                        }
                        else
                        {
                            m_dieEffect.transform.localPosition = new Vector3(0f, 0f, gameObject.transform.position.z - 1);
                        }
                    }
                    else
                    {
                        // A fixed effect starts at the unit's center. SpawnDepth is either the
                        // absolute Z or an offset from the unit's Z; for example, SpawnDepth -2
                        // with the unit at Z 10 gives Z 8.
                        m_dieEffect.transform.position = unit.Center.position;
                        Vector3 pos = m_dieEffect.transform.position;
                        if (effectInfo.IsForceDepth)
                        {
                            pos.z = effectInfo.SpawnDepth;
                        }
                        else
                        {
                            pos.z = effectInfo.SpawnDepth + Unit.transform.position.z;
                        }

                        m_dieEffect.transform.position = pos;
                    }
                    m_dieEffect.transform.localRotation = Quaternion.identity;
                    m_dieEffect.transform.localScale = Vector3.one;

                    effectPlayer = GComponentUtil.AddComponentIfNotContain<ParticlePlayer>(m_dieEffect);
                    if (effectPlayer != null)
                    {
                        // Play-on-enable is turned off and the player is stopped before Play, so
                        // the effect starts once from the beginning.
                        effectPlayer.IsPlayOnEnable = false;
                        effectPlayer.Stop();
                        effectPlayer.Play();
                    }
                }
            }
        }

        private void monsterDeadHandle()
        {
            // Only monsters with a positive ResidualEffect id get a residual effect. It is
            // parented to the unit at its local origin, with a Z one less than the unit's world Z.
            if (Unit.UnitType == UnitType.Monster)
            {
                MonsterObject monster = Unit as MonsterObject;
                if (monster.Res.ResidualEffect > 0)
                {
                    ResEffect item = EffectTable.Get(monster.Res.ResidualEffect);
                    if (item != null)
                    {
                        m_deadResidualEffect = MSObjectGenerator.Instance.GenerateEffect(item.Name);
                        if (m_deadResidualEffect != null)
                        {
                            m_deadResidualEffect.transform.parent = Unit.gameObject.transform;
                            m_deadResidualEffect.transform.localRotation = Quaternion.identity;
                            m_deadResidualEffect.transform.localPosition = new Vector3(0f, 0f, gameObject.transform.position.z - 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True when the unit faces the point: facing left with the point at a smaller X, or facing
        /// right with the point at a larger X. Left is tested first, and a point at the same X
        /// returns false.
        /// </summary>
        private bool IsLookAtPoint(Vector3 _targetPos)
        {
            if ((unit.CurDirection & MSDirection.Left) != 0)
            {
                if (_targetPos.x < unit.transform.position.x)
                {
                    return true;
                }
            }
            else if ((unit.CurDirection & MSDirection.Right) != 0)
            {
                if (_targetPos.x > unit.transform.position.x)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Plays the death animation on track 0 only for heroes, slugs, monsters and items that
        /// have a non-empty skeleton path. It then requests the Die sound and, for heroes and
        /// slugs, the Fail sound. Other units return the current status unchanged, and a Failure
        /// from ChangeAnimation returns before any sound.
        /// </summary>
        public override TaskStatus PlayAnimation()
        {
            if (Unit.UnitType == UnitType.Hero
                || Unit.UnitType == UnitType.Slug
                || Unit.UnitType == UnitType.Monster
                || Unit.UnitType == UnitType.Item)
            {
                string ss = unit.GetSkeletonAniPath();
                if (ss != string.Empty)
                {

                    this.status = this.ChangeAnimation(0, AnimationName, this.isFlying, false, null);
                    if (this.status == TaskStatus.Failure)
                    {
                        return this.status;
                    }
                    SoundController._instance.Get(ss, "Die");
                    if (unit.UnitType == UnitType.Hero
                    || unit.UnitType == UnitType.Slug)
                    {
                        SoundController._instance.Get(ss, "Fail");
                    }
                }
            }
            return this.status;
        }

        private void playDieSound(MSUnitObject unit)
        {
            string ss = unit.GetSkeletonAniPath();
            
            if (ss != string.Empty)
            {
                this.status = this.ChangeAnimation(0, AnimationName, this.isFlying, false, null);
                SoundController._instance.Get(ss, "Die");
                if (unit.UnitType == UnitType.Hero
                    || unit.UnitType == UnitType.Slug)
                {
                    SoundController._instance.Get(ss, "Fail");
                }
            }
        }

        public override void OnStart()
        {
            // A second OnStart before OnEnd returns at once.
            if (isDying) return;

            // Motion is stopped only when the unit is grounded; an airborne unit keeps its motion.
            if (Unit.Motion != null && Unit.Motion.IsGrounded)
            {
                Unit.Motion.Stop();
            }
            Unit.StateID = StateID.Die;

            // 计分
            if (InstanceManager.GetInstance.GameState == GameStateType.GameSurvival)
            {
                // Survival mode scores every unit not tagged Hero or Slug, using the MSEnemyData
                // found from this object.
                if (!Unit.CompareTag("Hero") && !Unit.CompareTag("Slug"))
                {
                    MSEnemyData enemyInfo = MSUtil.FindComponentInChildren_Parent<MSEnemyData>(gameObject);
                    if (enemyInfo != null)
                    {
                        ScoreManager.m_Instance.SetScore(enemyInfo.Info.Score);
                    }
                }
            }
            
            // Callback_OnDie is sent to the unit and its children. DontRequireReceiver keeps Unity
            // from logging an error when no component handles it.
            Unit.BroadcastMessage("Callback_OnDie", SendMessageOptions.DontRequireReceiver);

            this.SetAllColledersEnabled(false);
            
            if (Unit.CompareTag("Slug") || Unit.CompareTag("BlueTeam"))
            {
                SlugDie(true);
            }
            else if (Unit.CompareTag("RedTeam"))
            {
                SlugDie(false);
            }

            // 计分
            if (InstanceManager.GetInstance.GameState == GameStateType.GamePVP)
            {
                // In PVP only hero and slug deaths are announced. Outside PVP only monster deaths
                // are announced, and aircraft monsters also start falling.
                if (this.Unit is HeroObject || this.Unit is SlugObject)
                {
                    GMessenger<MSUnitObject>.Broadcast("OnPVPUnitDied", this.Unit);
                }
            }
            else
            {
                MonsterObject monsterObject = Unit as MonsterObject;
                if (monsterObject != null)
                {
                    GMessenger<MonsterObject>.Broadcast("OnMonsterDied", monsterObject);
                    if (monsterObject.MonsterInfo.MonsterType == MonsterType.Aircraft)
                    {
                        // The side offset points away from the connected hero target: +400 when
                        // there is no target or it lies at a smaller X, and -400 otherwise. Both
                        // offsets curve 250 down.
                        if (CharacterManager.Instance.ConnectHeroTarget == null || CharacterManager.Instance.ConnectHeroTarget.transform.position.x < transform.position.x)
                            CurvesControlValue = new Vector3(400f, -250f, 0);
                        else
                            CurvesControlValue = new Vector3(-400f, -250f, 0);

                        StartPosition = Unit.transform.position;
                        TargetPosition = Unit.transform.position + new Vector3(0, -500, 0);

                        isFlying = true;
                        _accumulateTime = 0f;
                        if (Unit.Motion != null)
                            Unit.Motion.OnDisable();
                    }
                }
            }

            this.status = this.Play();
            // OnComplete and OnEvent are subscribed here and removed in OnEnd. The isDying guard
            // stops a second subscription within the same run.
            m_skeletonAnim.state.Complete += OnComplete;
            m_skeletonAnim.state.Event += OnEvent;

            isDying = true;
            // The skeleton-swap flag set while naming the animation is cleared here, after Play.
            m_isChangeSkeleton = false;
        }

        private void SlugDie(bool isPlayer)
        {
        }

        public override TaskStatus OnUpdate()
        {
            // A moving effect is snapped each frame to the bone's world X and Y as its local
            // position, keeping its Z.
            if (m_dieEffect != null && effectInfo != null && effectInfo.IsMove && m_dieEffectBone != null)
            {
                m_dieEffect.transform.localPosition = new Vector3(m_dieEffectBone.WorldX, m_dieEffectBone.WorldY, m_dieEffect.transform.localPosition.z);
            }

            if (isFlying)
            {
                // The curve parameter grows by 300 × 0.005 = 1.5 per second. At 60 frames per
                // second each frame adds 0.025, so it reaches 1 after about 0.67 s.
                _accumulateTime += 300f * Time.deltaTime * 0.005f;
                Vector3 newPosition = GBezier.CubicBezier2D(StartPosition, TargetPosition, StartPosition, StartPosition + CurvesControlValue, _accumulateTime);
                // Z is set one less than the unit's current Z, so it drops by 1 on each falling
                // frame.
                newPosition.z = Unit.transform.position.z - 1f;

                // Ground is probed at the new position shifted by the controller's center,
                // reaching half its height plus 5. While nothing is hit, the unit moves and a
                // non-moving effect follows it.
                if (MSUtil.IsOnGroundCollision(newPosition + Unit.Motion.CharController.center, Unit.Motion.CharController.height / 2f + 5f) == false)
                {
                    Unit.transform.position = newPosition;

                    if (m_dieEffect != null && effectInfo != null && !effectInfo.IsMove)
                    {
                        m_dieEffect.transform.position = unit.transform.position;
                    }
                    return TaskStatus.Running;
                }
                else
                {
                    // On ground contact the fall ends and the unit is despawned at once, without
                    // waiting for OnComplete.
                    isFlying = false;
                    this.DespawnOwner();
                }
            }
                        
            // Success comes only after completion with needIgnoreDeactive set; in every other case
            // the task reports Running.
            if (isCompleted && needIgnoreDeactive.Value)
            {
                return TaskStatus.Success;
            }

            return TaskStatus.Running;
        }

        protected IEnumerator Despawn()
        {
            yield return new WaitForSeconds(1f);
            this.DespawnOwner();
        }

        public override void OnEnd()
        {
            // The handlers are removed and the flags reset, so the next run goes through the whole
            // death sequence again.
            m_skeletonAnim.state.Complete -= OnComplete;
            m_skeletonAnim.state.Event -= OnEvent;

            isCompleted = false;
            isDying = false;
            isFlying = false;
        }

        protected virtual void OnEffectPlayFinished()
        {
            this.RetainEffectToPool();
        }

        /// <summary>
        /// Reparents a moving effect under the transform of the MSEffect pool, found through
        /// PoolManager. With no such pool, or no moving effect, nothing changes.
        /// </summary>
        private void RetainEffectToPool()
        {
            SpawnPool pool = null;
            PoolManager.Pools.TryGetValue("MSEffect", out pool);
            if (pool != null && m_dieEffect != null && this.effectInfo != null && effectInfo.IsMove)
            {
                m_dieEffect.transform.parent = pool.transform;
            }
        }
    }
}
