/*
 * Models one skill owned by a unit, from its table data through firing its bullets. Init loads the
 * skill row and its effect records, then preloads pools and builds the action list. Cast rotates
 * the cached skill transform and registers the skill as the owner's casting skill. Trigger stamps
 * the cooldown, computes the start positions and hands each configured wave to TriggerWaveBullet,
 * either at once or through a coroutine. Trigger(ResBullet) picks a target position by attack
 * type, creates the bullet and places it through InitBullet. The steps share the start position,
 * start rotation, target position, wave and bullet indexes and ammo, so Init must succeed first
 * and CachedTrans must be set before any cast or trigger.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Spine;

public class Skill
{
    #region Property

    /// <summary>
    /// Depth nudge that UpdateWeaponPosition adds to or subtracts from the weapon's z, depending on
    /// which way the cached transform is turned.
    /// </summary>
    private const float _revisionDepth = 10f;
    /// <summary>
    /// Stays -1 until Init succeeds. It is the key into the owner's ChangedSkillBuffs and is
    /// reported through UpdateCastSkill.
    /// </summary>
    private int id = -1;
    /// <summary>
    /// The skill's table row, assigned by Init even when the lookup fails. Almost every method
    /// reads it, so none should run after a failed Init.
    /// </summary>
    private ResSkill res;
    private string name;
    private string desc;
    /// <summary>
    /// Multiplies the per-level additions as (level - 1), so level 1 yields the raw table values
    /// for cooldown, maximum distance and radius.
    /// </summary>
    private int level = 1;
    
    private MSUnitInfo owner;

    private long prepare_timestamp;
    /// <summary>
    /// Time of the last Trigger, in MSUtil.GetTimestamp units; the divide by 1000 in GetCDLeftTime
    /// treats these as milliseconds. Zero means no cooldown is running: both cooldown checks
    /// require a positive value, and ResetCD writes zero.
    /// </summary>
    private long lastTimestamp;
    /// <summary>
    /// Built by InitActions with one entry per row in Res.actions; Init rebuilds it on every call.
    /// </summary>
    private List<SkillAction> actions;
    private bool isFirstCasting; // 是否第一次发射子弹，解决第一次cd不对bug

    /// <summary>
    /// Overwritten by TriggerBullets with each wave's count. A wave started through a coroutine
    /// keeps the value it was given, so the next overwrite does not change it.
    /// </summary>
    public int BulletCount // 当前这次技能触发的子弹数
    {
        get
        {
            return bulletCount;
        }
        set
        {
            bulletCount = value;
        }
    }

    /// <summary>
    /// Lowered by OnBuffRelease and never below zero.
    /// </summary>
    private int buffRunningCount;

    private long reloadTime; // 0表示完成，大于0表示正在倒计时
    
    /// <summary>
    /// The effect records below are filled in Init by looking up the ids stored on the skill row.
    /// Any of them can be null, and every reader checks for that before use.
    /// </summary>
    private ResEffect resRirectingEffect;
    public ResEffect ResDirectingEffect
    {
        get
        {
           return resRirectingEffect;
        }
        set
        {
            resRirectingEffect = value;
        }
    }

    private ResEffect resCastEffect;
    public ResEffect ResCastEffect
    {
        get
        {
            return resCastEffect;
        }
        set
        {
            resCastEffect = value;
        }
    }
    private ResEffect resTriggerEffect;
    public ResEffect ResTriggerEffect
    {
        get
        {
           return resTriggerEffect;
        }
        set
        {
            resTriggerEffect = value;
        }
    }
    private ResEffect resTargetEffect;
    public ResEffect ResTargetEffect
    {
        get
        {
            return resTargetEffect;
        }
        set
        {
            resTargetEffect = value;
        }
    }
    private ResEffect resTargetCritEffect;
    public ResEffect ResTargetCritEffect
    {
        get
        {
            return resTargetCritEffect;
        }
        set
        {
            resTargetCritEffect = value;
        }
    }
    /// <summary>
    /// Has no public setter, so it changes only in Init.
    /// </summary>
    private ResEffect resAOETargetEffect;
    public ResEffect ResAOETargetEffect
    {
        get
        {
            return resAOETargetEffect;
        }
    }
    /// <summary>
    /// The persistent effect shown while a laser bullet fires. It is created once by
    /// ShowDurationEffect and reused until DespawnDurationEffect clears it.
    /// </summary>
    private GameObject durationEffect;
    public GameObject DurationEffect
    {
        get
        {
            return durationEffect;
        }
    }
    /// <summary>
    /// Loaded by Preload only when the row names a skeleton. It stays null outside play mode
    /// because Preload returns early there.
    /// </summary>
    private SkeletonDataAsset dieSkeleton;
    public SkeletonDataAsset DieSkeleton
    {
        get
        {
            return dieSkeleton;
        }
    }
    /// <summary>
    /// The facing in use when the last laser bullet was created. A change in facing makes the laser
    /// case despawn the duration effect so that a fresh one is spawned.
    /// </summary>
    private MSDirection curDicection;
    private int bulletIndex; // 当前子弹下标
    private int bulletCount; // 总子弹数量
    private int waveIndex; // 当前波次下标
	private int _fireCount;
    #endregion
    
    public int BuffRunningCount
    {
        get
        {
            return buffRunningCount;
        }
        set
        {
            buffRunningCount = value;
        }
    }

    /// <summary>
    /// World point the bullets start from before the configured offset is applied; written by
    /// SetSkillPos.
    /// </summary>
    public Vector3 _startPosition;
    /// <summary>
    /// The start point plus SkillOffsetVec, with the offset mirrored when the owner faces left.
    /// InitBullet later forces its z and may shift it along the aim angle.
    /// </summary>
    public Vector3 _startBulletPosition;

    /// <summary>
    /// Starts at MaxAmmo. Each bullet created successfully lowers it by one, clamped at zero.
    /// AddAmmo adds without clamping to MaxAmmo.
    /// </summary>
    private int curAmmo;
    public int CurAmmo
    {
        get
        {
            return curAmmo;
        }
        set
        {
            curAmmo = value;
        }
    }

    /// <summary>
    /// A non-zero value, set through Trigger(skillPos), overrides the bone-based start point in
    /// SetSkillPos. Each Trigger call overwrites it, so calling Trigger with the default argument
    /// clears an earlier override.
    /// </summary>
    private Vector3 _defaultSkillPos = Vector3.zero;
    /// <summary>
    /// Holds the object returned by the last ShowCastEffect; it is replaced on every trigger.
    /// </summary>
    public GameObject CastEffect {get;set;}

    /// <summary>
    /// Returns the remaining cooldown in seconds. Example: CDTime 3000, last trigger at 10000, now
    /// 11000 gives a difference of 1000 &lt; 3000, so it returns (3000 - 1000) / 1000 = 2. It
    /// returns 0 when nothing has been triggered or the cooldown has elapsed.
    /// </summary>
    public float GetCDLeftTime()
    {
        long timeNow = MSUtil.GetTimestamp();
        long timeDiff = timeNow - lastTimestamp;
		long cdTime = 0;
        // This flag is shared with CheckSkillCD, and whichever of the two runs first consumes it:
        // that call reports no cooldown and clears the flag, so the other call performs the normal
        // check.
        if (isFirstCasting)
        {
            isFirstCasting = false;
        }
        else
        {
            cdTime = GetBaseCoolDown();
            if (lastTimestamp > 0 && timeDiff < cdTime)
            {
                // Multiplying by 1f makes the division floating point, so fractions of a second
                // survive.
                return 1f * (cdTime - timeDiff) / 1000f;
            }
        }
        return 0;
    }

    /// <summary>
    /// Remaining cooldown as a fraction of CDTime. With the example above, 1000 * 2 / 3000 is about
    /// 0.667. It calls GetCDLeftTime, so it can also consume the first-cast flag.
    /// </summary>
    public float GetPerCDLeftTime()
    {
        return 1000 * GetCDLeftTime() / GetBaseCoolDown();
    }

    /// <summary>
    /// Example: CDTime 2000, CDTimeAdd -100 and level 3 give 2000 - 200 = 1800. The cooldown checks
    /// use GetBaseCoolDown instead, which is CDTime without this level term.
    /// </summary>
    public float CoolTime
    {
        get
        {
            return Res.CDTime + Res.CDTimeAdd * (level - 1);
        }
    }

    /// <summary>
    /// Returns false when the id has no skill row, and then leaves owner, id, level and effects
    /// unset. The fields are assigned before Preload because Preload reads Owner.UnitType and the
    /// effect records. Ammo is filled and actions are built only after that.
    /// </summary>
    public bool Init(MSUnitInfo owner, int id, int level, long last_timestamp = 0)
    {
        res = SkillTable.Get(id);
        if (res == null) return false;
        
        this.owner = owner;
        this.id = id;
        this.level = level;
        this.lastTimestamp = last_timestamp;

        // All six lookups must come before Preload, which warms pools for the cast, trigger,
        // target, AOE and crit effects found here.
        this.ResDirectingEffect = EffectTable.Get(this.res.DirectingEffect);
        this.ResCastEffect = EffectTable.Get(this.res.CastEffect);
        this.ResTriggerEffect = EffectTable.Get(this.res.TriggerEffect);
        this.ResTargetEffect = EffectTable.Get(this.res.TargetEffect);
        this.ResTargetCritEffect = EffectTable.Get(this.res.TargetCritEffect);
        this.resAOETargetEffect = EffectTable.Get(this.res.AOETargetEffect);


        this.Preload();
        this.CurAmmo = this.res.MaxAmmo;

        InitActions();
        return true;
    }

    /// <summary>
    /// Refills the ammo to the row's MaxAmmo.
    /// </summary>
    public void ReSetAmmo()
    {
        CurAmmo = res.MaxAmmo;
    }

    /// <summary>
    /// Adds without a bound, so a negative num can take ammo below zero. TriggerBullets treats any
    /// value of zero or less as empty.
    /// </summary>
    public void AddAmmo(int num)
    {
        CurAmmo += num;
    }

    /// <summary>
    /// Rebuilds the list from scratch, keeping the row order, and gives each SkillAction this skill
    /// as its owner. It returns true in every case.
    /// </summary>
    public bool InitActions()
    {
        this.actions = new List<SkillAction>();

        ResSkillAction action_data = null;
        SkillAction skill_action = null;
        for (int i = 0; i < this.Res.actions.Count; i++)
        {
            action_data = this.Res.actions[i];
            skill_action = new SkillAction();
            skill_action.Init(this, action_data);
            this.actions.Add(skill_action);
        }
        return true;
    }

    /// <summary>
    /// Warms the bullet pool, the effect pools and the sounds so the first shot does not load them.
    /// It does nothing outside play mode.
    /// </summary>
    public void Preload()
    {
        if (!Application.isPlaying) return;

        ResBullet res_bullet = null;
        if (this.Res.BulletID > 0)
        {
            res_bullet = BulletTable.Get(this.Res.BulletID);

            // Pool size for the bullet: 5 by default, 40 in a PVP game, and 10 for a Hero or Slug
            // owner outside PVP. The PVP check comes first, so it wins for every unit type.
            int num = 5;
            if (res_bullet != null)
            {
                if (InstanceManager.GetInstance.GameState == GameStateType.GamePVP)
                {
                    num = 40;
                }
                else if (this.Owner.UnitType == UnitType.Hero || this.Owner.UnitType == UnitType.Slug)
                {
                    num = 10;
                }

                SpawnManager.PreloadBullet(res_bullet.Name, num);
            }
        }

        // Each effect name is preloaded only when it is non-empty. The target, AOE and crit
        // records also preload their hit-block variant.
        if (this.ResCastEffect != null && !string.IsNullOrEmpty(this.ResCastEffect.Name))
        {
            SpawnManager.PreloadEffect(this.ResCastEffect.Name);
        }
        if (this.ResTriggerEffect != null && !string.IsNullOrEmpty(this.ResTriggerEffect.Name))
        {
            SpawnManager.PreloadEffect(this.ResTriggerEffect.Name);
        }
        if (this.ResTargetEffect != null)
        {
            if (!string.IsNullOrEmpty(this.ResTargetEffect.Name))
            {
                SpawnManager.PreloadEffect(this.ResTargetEffect.Name);
            }
            if (!string.IsNullOrEmpty(this.ResTargetEffect.HitBlockName))
            {
                SpawnManager.PreloadEffect(this.ResTargetEffect.HitBlockName);
            }
        }

        if (this.resAOETargetEffect != null)
        {
            if (!string.IsNullOrEmpty(this.resAOETargetEffect.Name))
            {
                SpawnManager.PreloadEffect(this.resAOETargetEffect.Name);
            }
            if (!string.IsNullOrEmpty(this.resAOETargetEffect.HitBlockName))
            {
                SpawnManager.PreloadEffect(this.resAOETargetEffect.HitBlockName);
            }
        }

        if (this.ResTargetCritEffect != null)
        {
            if (!string.IsNullOrEmpty(this.ResTargetCritEffect.Name))
            {
                SpawnManager.PreloadEffect(this.ResTargetCritEffect.Name);
            }
            if (!string.IsNullOrEmpty(this.ResTargetCritEffect.HitBlockName))
            {
                SpawnManager.PreloadEffect(this.ResTargetCritEffect.HitBlockName);
            }
        }

        // Die effect ids without a table entry are skipped.
        if (this.res.skillDieEffects != null)
        {
            ResEffect res_effect = null;
            for (int index = 0; index < this.res.skillDieEffects.Length; index++)
            {
                res_effect = EffectTable.Get(this.res.skillDieEffects[index]);
                if (res_effect != null)
                {
                    SpawnManager.PreloadEffect(res_effect.Name);
                }
            }
        }

        // 播放一次预加载
        if (!string.IsNullOrEmpty(this.res.CastSound))
        {
            MSUtil.PreloadSound(this.res.CastSound);
        }

        if (!string.IsNullOrEmpty(this.res.TargetSound))
        {
            MSUtil.PreloadSound(this.res.TargetSound);
        }
        // The whole trigger sound list goes to one preload call.
        if (this.res.triggerSounds != null && this.res.triggerSounds.Length > 0)
        {
            MSUtil.PreloadSound(this.res.triggerSounds);
        }

        if (!string.IsNullOrEmpty(this.res.SkillDieSkeleton))
        {
            // The skeleton is loaded by name from under the Enemy/ folder.
            this.dieSkeleton = Resource.Load<SkeletonDataAsset>("Enemy/" + this.res.SkillDieSkeleton);
        }
    }

    /// <summary>
    /// Checks only this skill's own cooldown. A skill with no owner passes every time. Like
    /// GetCDLeftTime, this call can consume the first-cast flag.
    /// </summary>
    public Err CheckCD()
    {
        long timeNow = MSUtil.GetTimestamp();

        if (this.Owner != null)
        {
            // 单个技能CD
            return CheckSkillCD(timeNow);
        }

        return Err.Ok;
    }

    /// <summary>
    /// Returns Ok for every time value.
    /// </summary>
    public Err CheckGlobalCD(long timeNow)
    {
        return Err.Ok;
    }

    /// <summary>
    /// Example: CDTime 1500, last trigger at 20000. At 21000 the difference of 1000 is below 1500,
    /// so the result is InSkillCD. At 21500 the difference equals the cooldown, and the strict
    /// comparison lets it pass.
    /// </summary>
    public Err CheckSkillCD(long timeNow)
    {
        long timeDiff = timeNow - lastTimestamp;
        long cdTime = 0;
        
        if (isFirstCasting)
        {
            isFirstCasting = false;
        }
        else
        {
            cdTime = GetBaseCoolDown();
            if (lastTimestamp > 0 && timeDiff < cdTime)
            {
                return Err.InSkillCD;
            }
        }
        return Err.Ok;
    }

    /// <summary>
    /// Returns Ok in every case.
    /// </summary>
    public Err CheckPrepare()
    {
        return Err.Ok;
    }

    /// <summary>
    /// Any positive reloadTime blocks the cast with InReloading.
    /// </summary>
    public Err CheckReloading()
    {
        if (this.reloadTime > 0)
        {
            return Err.InReloading;
        }
        return Err.Ok;
    }
	
	/// <summary>
	/// A negative table minimum is clamped to 0.
	/// </summary>
	public int GetBaseDistanceMin()
	{
        return Mathf.Max(0, this.Res.DistanceMin);
    }
	
	/// <summary>
	/// Example: DistanceMax 500, DistanceMaxAdd 50 and level 3 give 500 + 100 = 600. A negative
	/// result is clamped to 0.
	/// </summary>
	public int GetBaseDistanceMax()
	{
        return Mathf.Max(0, this.Res.DistanceMax + this.Res.DistanceMaxAdd * (this.Level - 1));
	}

    /// <summary>
    /// Returns a copy, so callers can change it without touching the table row. Only element 0
    /// scales with level. Example: rangeArgs [200, 30], RadiusAdd 20 and level 2 give [220, 30].
    /// rangeArgs needs at least one element.
    /// </summary>
    public int[] GetBaseRange()
    {
        int[] range = new int[this.res.rangeArgs.Length];
       
        this.res.rangeArgs.CopyTo(range, 0);
        range[0] = this.res.rangeArgs[0] + this.res.RadiusAdd * (this.Level-1);

        return range;
    }

    /// <summary>
    /// Returns 0 in every case.
    /// </summary>
    public int GetBaseCastTime()
    {
        return 0;
    }

    /// <summary>
    /// The raw table cooldown with no level term. It is compared directly with timestamp
    /// differences.
    /// </summary>
    public int GetBaseCoolDown()
    {
        return this.Res.CDTime;
    }

    /// <summary>
    /// Returns 0 in every case.
    /// </summary>
    public int GetBaseEnergy()
    {
        return 0;
    }

    #region Check

    /// <summary>
    /// Measures from the caster's transform position.
    /// </summary>
    public int CheckDistance(MSUnitObject caster, Vector3 pos, int radius = 0, int distanceOffset = 0)
    {
        return CheckDistance(caster.transform.position, pos, radius, distanceOffset);
    }

    /// <summary>
    /// The maximum distance is reduced by distanceOffset and clamped at 0. Example: max 600 and
    /// offset 100 give 500, while offset 700 gives 0. In the grenade case, a result of 0 means
    /// within range, a negative result selects the minimum distance and a positive one the maximum.
    /// </summary>
    public int CheckDistance(Vector3 src, Vector3 dst, int radius = 0, int distanceOffset = 0)
    {
        int dist_max = Mathf.Max(0, this.GetBaseDistanceMax() - distanceOffset);

        return MSUtil.CheckDistance(src, dst, this.GetBaseDistanceMin(), dist_max, radius);
    }
    #endregion

    #region Prepare & Cancel

    /// <summary>
    /// Returns Ok in every case.
    /// </summary>
    public Err Prepare()
    {
        return Err.Ok;
    }

    /// <summary>
    /// Returns 0 in every case; the remaining fraction is computed by GetPerCDLeftTime.
    /// </summary>
    public float GetRemainCDPercent()
    {
        return 0;
    }

    /// <summary>
    /// Zero makes both cooldown checks pass, because each requires a positive last timestamp.
    /// </summary>
    public void ResetCD()
    {
        this.lastTimestamp = 0;
    }

    /// <summary>
    /// Returns an empty string in every case.
    /// </summary>
    public string GetActionName()
    {
        return string.Empty;
    }

    /// <summary>
    /// 当技能相关的buff被释放时
    /// </summary>
    /// <param name="buff"></param>
    public void OnBuffRelease(Buff buff)
    {
        // The floor at zero keeps extra releases from driving the count negative.
        BuffRunningCount = System.Math.Max(BuffRunningCount - 1, 0);
    }

    #endregion Control

    #region Cast
    /// <summary>
    /// Entry point for a normal cast. It resets the bullet index, records the facing, caches the
    /// owner's SkillDirection on the first use, refreshes the weapon position and then casts with
    /// that transform's current rotation.
    /// </summary>
    public Err Cast()
    {
        bulletIndex = 0;

        // 记录方向
        _currentDirection = this.Owner.Unit.CurDirection;
        // Assigned only while still null, so the first transform cached is the one kept for later
        // casts.
        if (_cachedTrans == null)
        {
            CachedTrans = this.Owner.Unit.SkillDirection;
        }
        UpdateWeaponPosition();
 
        return Cast(this.Owner.Unit.SkillDirection.rotation);
    }

    /// <summary>
    /// Converts the facing into a rotation. Unlike Cast(), it neither resets the bullet index nor
    /// caches the transform, so CachedTrans must already be set.
    /// </summary>
    public Err Cast(MSDirection direction)
    {
        return Cast(MSUtil.GetRotateFromDirection(direction));
    }

    /// <summary>
    /// Returns OutScreen before changing anything when the owner is off screen. Otherwise it stores
    /// and applies the start rotation and registers this skill as the owner's casting skill.
    /// OnUpdate keeps the laser effect alive while a casting skill is registered.
    /// </summary>
    public Err Cast(Quaternion rotate)
    {
        if (!MSUtil.IsInScreen(owner.Unit.transform.position))
        {
            return Err.OutScreen;
        }

        this._startRotation = rotate;
        
        this.CachedTrans.rotation = this._startRotation;
        if (this.Owner != null)
        {
            this.Owner.Unit.CastingSkill = this;
            this.Owner.UpdateCastSkill(this.id, this.level);
            this.Owner.Unit.OnCastSkill(this);
        }
        return Err.Ok;
    }

    /// <summary>
    /// Picks the start point in priority order: a non-zero override from Trigger, then by unit
    /// type. Hero and Monster use the weapon bone, else an assistant's SkillDirection, else the
    /// unit center. Slug uses its fire point or a named cast bone. Every other type uses the
    /// center.
    /// </summary>
    public void SetSkillPos()
    {
        if (!MSUtil.VectorEqual(this._defaultSkillPos, Vector3.zero))
        {
            this._startPosition = this._defaultSkillPos;
            return;
        }

        if (this.Owner.UnitType == UnitType.Hero || this.Owner.UnitType == UnitType.Monster)
        {
            if (this.Owner.Unit.WeaponBone != null)
            {
                this._startPosition = this.Owner.Unit.GetPosByBone(this.Owner.Unit.WeaponBone);
            }
            else
            {
                if (this.Owner.UnitType == UnitType.Monster && this.Owner.Unit is AssistantObject && this.Owner.Unit.WeaponBone == null)
                {
                    this._startPosition = this.Owner.Unit.SkillDirection.position;
                }
                else
                {
                    this._startPosition = this.Owner.Unit.Center.position;
                }
            }
        }
        else if (this.Owner.UnitType == UnitType.Slug)
        {
            SlugObject slug = this.Owner.Unit as SlugObject;
            if (slug != null && slug.SlugFirePointBone != null)
            {
                // The main skill always fires from the slug's fire point. Other skills search for
                // the row's CastPointName bone in both the lower and the upper model lists.
                if (this != this.Owner.GetMainSkill())
                {
                    Bone boneUpper = slug.FindBone(this.Res.CastPointName, slug.ModelList);
                    Bone bone = slug.FindBone(this.Res.CastPointName, slug.UpperModelList);

                    // When both lists contain the bone, the upper list's bone is used.
                    Bone usePoint = (bone == null ? boneUpper : bone);
                    //关联渲染层
                    if (boneUpper != null)
                    {
                        // SkillDirection is reparented to the model that holds the bone so that it
                        // shares that model's render layer. When both are found, the upper
                        // assignment runs second and takes effect.
                        this.Owner.Unit.SkillDirection.parent = slug.ModelList[0].transform;
                    }
                    if (bone != null)
                    {
                        this.Owner.Unit.SkillDirection.parent =  slug.UpperModelList[0].transform;
                    }

                    if (usePoint != null)
                    {
                        // Facing right keeps an identity rotation; any other facing turns it 180
                        // degrees about z.
                        if (this.Owner.Unit.CurDirection.HasValue(MSDirection.Right))
                        {
                            this.Owner.Unit.SkillDirection.rotation = Quaternion.identity;
                        }
                        else
                        {
                            this.Owner.Unit.SkillDirection.rotation = Quaternion.Euler(0, 0, 180);
                        }
                        
                        this._startPosition = this.Owner.Unit.GetPosByBone(usePoint);
                        // After the bone position is read, SkillDirection ends up parented to the
                        // slug's weapon skeleton object.
                        this.Owner.Unit.SkillDirection.parent = slug.SlugWeaponSkObj.transform;
                    }
                    else
                    {
                        this._startPosition = this.Owner.Unit.GetPosByBone(slug.SlugFirePointBone);
                    }
                }
                else
                {
                    this._startPosition = this.Owner.Unit.GetPosByBone(slug.SlugFirePointBone);
                }
            }
            else
            {
                this._startPosition = this.Owner.Unit.Center.position;
            }
        }
        else
        {
            this._startPosition = this.Owner.Unit.Center.position;
        }
    }

    /// <summary>
    /// Mirrors the configured offset when the owner faces left. Example: offset (30, 10, 0) becomes
    /// (-30, 10, 0). It then takes the start rotation from SkillDirection and writes it to
    /// CachedTrans, replacing the rotation Cast stored.
    /// </summary>
    private void SetBulletPos()
    {
        Vector3 offset = this.Res.SkillOffsetVec;
        if (this.Owner.Unit.CurDirection.HasValue(MSDirection.Left))
        {
            offset.x = -offset.x;
        }

        this._startBulletPosition = this._startPosition + offset;

        this._startRotation = this.Owner.Unit.SkillDirection.rotation;
        this.CachedTrans.rotation = this._startRotation;
    }

    #endregion

    #region Trigger

    /// <summary>
    /// The cooldown is stamped first, so it starts even when TriggerBullets returns NoAmmo. The
    /// positions must be computed before the cast effect and the bullets that read them.
    /// </summary>
    public Err Trigger(Vector3 skillPos = default(Vector3))
    {
        lastTimestamp = MSUtil.GetTimestamp();
        this._defaultSkillPos = skillPos;

        SetSkillPos();
        SetBulletPos();

        ShowCastEffect();

        return TriggerBullets();
    }

    /// <summary>
    /// Fires one wave per entry in triggerCounts. A wave's wait is the running sum of the interval
    /// entries, each plus the delay carried from the previous wave, and then its own delay. When an
    /// array is shorter than triggerCounts, its last entry repeats. All coroutines start now, so
    /// each wait is measured from the trigger.
    /// </summary>
    private Err TriggerBullets()
    {
        waveIndex = 0;
        int[] triggerCounts = Res.triggerCounts;
        int[] triggerIntervals = this.res.triggerIntervals;
        int[] triggerDelays = this.res.triggerDelays;
        
        int interval = 0;
        int delay = 0;

        for (int i = 0; i < triggerCounts.Length; i++)
        {
            this.BulletCount = triggerCounts[i];

            if (triggerIntervals.Length > 0)
            {
                if (i < triggerIntervals.Length)
                {
                    // The delay added here still comes from the previous wave, because delay is
                    // updated below. Example: intervals [100, 200], delays [50], three waves. The
                    // waits are 100 + 50 = 150, then 350 + 50 = 400, then 600 + 50 = 650 ms.
                    interval += triggerIntervals[i] + delay;
                }
                else
                {
                    interval += triggerIntervals[triggerIntervals.Length - 1] + delay;
                }
            }
            
            if (triggerDelays.Length > 0)
            {
                if (i < triggerDelays.Length)
                {
                    delay = triggerDelays[i];
                }
                else
                {
                    delay = triggerDelays[triggerDelays.Length - 1];
                }
            }
            ResBullet bullet = null;
            if (this.Res.BulletID > 0)
            {
                bullet = BulletTable.Get(this.Res.BulletID);
            }
            
            #region Ammo
            // Ammo is checked once per wave when the wave is scheduled. Waves already started keep
            // running. When the ammo is empty and a changed-skill buff exists for this id, that
            // buff is released and the unit is marked as changed before NoAmmo is returned.
            if (this.res.MaxAmmo > 0 && CurAmmo <= 0)
            {
                if (this.Owner.Unit.ChangedSkillBuffs.ContainsKey(this.ID))
                {
                    this.Owner.Unit.IsSkillChanged = true;
                    this.Owner.Unit.ChangedSkillBuffs[this.ID].Release(true, true);
                }
                return Err.NoAmmo;
            }
            #endregion

            // Any positive wait goes through a coroutine on the GCoroutine instance; otherwise the
            // wave fires in this frame.
            if (interval > 0 || delay > 0)
            {
                if (bullet != null)
                {
                    GCoroutine.GetInstance.StartCoroutine(TriggerBullet(interval, delay, bullet, BulletCount));
                }
                else
                {
                    GCoroutine.GetInstance.StartCoroutine(BattleHandleSkill(interval, delay));
                    // For a delayed wave with no bullet, the sounds and fire effect play now
                    // rather than when the skill is handled.
                    PlayTriggerSounds();
                    ShowFireEffect();
                }
            }
            else
            {
                if (bullet != null)
                {
                    TriggerWaveBullet(bullet, BulletCount);
                }
                else
                {
                    // The immediate path passes the owner's current target, and it plays sounds
                    // and effects only when the handling succeeds.
                    Err err = Battle.Instance.HandleSkill(this.Owner.Unit, this.Owner.Unit.Target, this, this._startBulletPosition, this.Owner.Unit.transform.rotation, Vector3.zero);
                    if (err == Err.Ok)
                    {
                        PlayTriggerSounds();
                        ShowFireEffect();
                    }
                }
            }
        }

        // Returns Ok once all waves are scheduled; errors from immediate waves are not reported.
        return Err.Ok;
    }

    /// <summary>
    /// Waits the interval and then the delay, both in milliseconds. It recomputes the positions at
    /// fire time so the shot follows a moving owner, passes no target, and yields the result as its
    /// last value.
    /// </summary>
    public IEnumerator BattleHandleSkill(int time, int delay)
    {
        if (time > 0)
        {
            yield return new WaitForSeconds(time / 1000f);
        }
        if (delay > 0)
        {
            yield return new WaitForSeconds(delay / 1000f);
        }

        SetSkillPos();
        SetBulletPos();
        Err err = Battle.Instance.HandleSkill(this.Owner.Unit, null, this, this._startBulletPosition, this.Owner.Unit.transform.rotation, Vector3.zero);
        yield return err;
    }

    /// <summary>
    /// Same waits as BattleHandleSkill, then fires the wave with the count captured when it was
    /// scheduled.
    /// </summary>
    private IEnumerator TriggerBullet(int time, int delay, ResBullet bullet, int bulletCount)
    {
        if (time > 0)
        {
            yield return new WaitForSeconds(time / 1000f);
        }
        if (delay > 0)
        {
            yield return new WaitForSeconds(delay / 1000f);
        }

        Err err = TriggerWaveBullet(bullet, bulletCount);
        yield return err;
    }

    /// <summary>
    /// Raises waveIndex, so the first wave is numbered 1, and restarts bulletIndex. Each bullet
    /// recomputes its positions, spends one ammo on success and reports the new count to Lua. It
    /// stops at the first failure and returns that error.
    /// </summary>
    private Err TriggerWaveBullet(ResBullet bullet, int bulletCount)
    {
        Err err = Err.Ok;

        waveIndex++;
        bulletIndex = 0;
        for (int i = 0; i < bulletCount; i++)
        {
            // 重新设置技能起始坐标, 在触发子弹时子弹初始化会再调用一次
            SetSkillPos();
            SetBulletPos();

            err = Trigger(bullet);
            if (err == Err.Ok)
            {
                // Ammo is not checked inside this loop; the clamp keeps it at 0 when a wave holds
                // more bullets than remain.
                this.CurAmmo = Mathf.Max(0, this.CurAmmo - 1);

                // dispatch event
                LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", "WeaponBulletNumChange", this.CurAmmo);
            }
            else
            {
                break;
            }
        }

        return err;
    }

    /// <summary>
    /// Chooses a target position or transform according to the bullet's attack type, creates the
    /// matching bullet component and then initialises it. When no bullet results, including an
    /// empty target list or a failed spawn, it returns CreateObject.
    /// </summary>
    public Err Trigger(ResBullet resBullet)
    {
        NewBullet newBullet = null;

        switch (resBullet.BulletAttackType)
        {
            case BulletAttackType.Gun:
                {
                    // Aims straight along the owner's forward axis at the level-scaled maximum
                    // distance.
                    Vector3 castTargetPos = owner.Unit.transform.position + owner.Unit.transform.forward * this.GetBaseDistanceMax();
                    SetCastTargetPos(castTargetPos);
                    newBullet = CreateBullet<BulletStraight>(resBullet.Name);
                }
                break;

            case BulletAttackType.Grenade:
                {
                    UpdateWeaponPosition();
                    // A fixed-position grenade skips targeting and keeps the last TargetPosition.
                    if (!resBullet.IsFixedPos)
                    {
                        int skillMaxDistance = GetBaseDistanceMax();
                        Vector3 castTargetPos = owner.Unit.transform.position;
                        MSUnitObject monsterTarget = Owner.Unit.Target;
                        // A monster with a target in range aims at it. When the target is out of
                        // range, the monster lobs the minimum distance if too close or the maximum
                        // if too far, along its facing. Example: x 100, facing left and maximum
                        // 600 give x -500.
                        if (Owner.Unit.UnitType == UnitType.Monster &&
                                        monsterTarget != null)
                        {
                            int diff = CheckDistance(Owner.Unit, monsterTarget.transform.position);
                            if (diff == 0)
                            {
                                castTargetPos = monsterTarget.transform.position;
                            }
                            else
                            {
                                skillMaxDistance = diff < 0 ? this.GetBaseDistanceMin() : skillMaxDistance;
                                castTargetPos.x += Owner.Unit.CurDirection.HasValue(MSDirection.Right) ? skillMaxDistance : -skillMaxDistance;
                            }
                        }
                        else
                        {
                            castTargetPos.x += Owner.Unit.CurDirection.HasValue(MSDirection.Right) ? skillMaxDistance : -skillMaxDistance;
                        }

                        SetCastTargetPos(castTargetPos);
                    }

                    newBullet = CreateBullet<BulletGrenade>(resBullet.Name);
                }
                break;

            case BulletAttackType.PlayerAtTarget:
                {
                    // One grenade is spawned per target. The earlier grenades are initialised in
                    // the loop and the last one by the final init. An empty
                    // target list yields Err.CreateObject.
                    List<MSUnitObject> targetList = Owner.Unit.Targets;
                    if (targetList.Count == 0)
                    {
                        break;
                    }

                    MSUnitObject targetUnitObject = null;
                    for (int i = 0; i < targetList.Count; ++i)
                    {
                        targetUnitObject = targetList[i];
                        if (targetUnitObject == null)
                        {
                            // The null literal selects the Transform overload, so the tracked
                            // transform is cleared while the previous TargetPosition is kept.
                            SetCastTargetPos(null);
                        }
                        else
                        {
                            SetCastTargetPos(targetUnitObject.transform);
                            Vector3 targetPos = targetUnitObject.transform.position;

                            // Aims at mid-height: a controller height of 2 raises the target point
                            // by 1.
                            CharacterController controller = targetUnitObject.GetComponent<CharacterController>();
                            if (controller != null)
                            {
                                targetPos.y += controller.height * 0.5f;
                            }

                            SetCastTargetPos(targetPos);
                        }

                        UpdateWeaponPosition();
                        newBullet = CreateBullet<BulletGrenade>(resBullet.Name);
                        // The bullet for the last target is left to the shared InitBullet after
                        // the switch. The earlier ones are placed here, and the positions are
                        // recomputed for the next target.
                        if (newBullet != null && i < targetList.Count - 1)
                        {
                            InitBullet(newBullet, resBullet);
                            SetSkillPos();
                            SetBulletPos();
                        }
                    }


                }
                break;

            case BulletAttackType.Tracking:
                {
                    // Searches with the raw table DistanceMax, not the level-scaled value. A
                    // target found off screen is treated as no target.
                    MSUnitObject targetUnitObject = TargetFilter.SelectNearest(Owner.Unit, this.res.DistanceMax);
                    if (targetUnitObject != null && MSUtil.IsInScreen(targetUnitObject.transform.position))
                    {
                        SetCastTargetPos(targetUnitObject.transform);
                        Vector3 targetPos = targetUnitObject.transform.position;

                        CharacterController controller = targetUnitObject.GetComponent<CharacterController>();
                        if (controller != null)
                        {
                            targetPos.y += controller.height * 0.5f;
                        }

                        SetCastTargetPos(targetPos);
                    }
                    else
                    {
                        SetCastTargetPos(null);
                    }

                    UpdateWeaponPosition();
                    newBullet = CreateBullet<BulletTarget>(resBullet.Name);
                }
                break;

            case BulletAttackType.TraceMissileCurve:
                {
                    // Clears the tracked transform and keeps the previous TargetPosition.
                    SetCastTargetPos(null);

                    UpdateWeaponPosition();
                    newBullet = CreateBullet<BulletTranceMissileCurve>(resBullet.Name);
                }
                break;

            case BulletAttackType.GuidedMissile:
                {
                    // A fixed-position missile skips targeting and the weapon position refresh.
                    // Without a nearby target it aims ahead at the maximum distance.
                    if (!resBullet.IsFixedPos)
                    {
                        MSUnitObject targetUnitObject = TargetFilter.SelectNearest(Owner.Unit, this.res.DistanceMax);
                        if (targetUnitObject == null)
                        {
                            Vector3 castTargetPos = owner.Unit.transform.position + owner.Unit.transform.forward * this.GetBaseDistanceMax();
                            SetCastTargetPos(castTargetPos);
                        }
                        else
                        {
                            SetCastTargetPos(targetUnitObject.transform);
                            Vector3 targetPos = targetUnitObject.transform.position;

                            CharacterController controller = targetUnitObject.GetComponent<CharacterController>();
                            if (controller != null)
                            {
                                targetPos.y += controller.height * 0.5f;
                            }

                            SetCastTargetPos(targetPos);
                        }
                            
                        UpdateWeaponPosition();
                    }

                    newBullet = CreateBullet<BulletGuidedMissile>(resBullet.Name);
                }
                break;


            case BulletAttackType.Laser:
                {
                    Vector3 castTargetPos  = owner.Unit.transform.position + owner.Unit.transform.forward * this.GetBaseDistanceMax();
                    SetCastTargetPos(castTargetPos);
                    newBullet = CreateBullet<BulletLaser>(resBullet.Name);

                    // Despawning here, before InitBullet runs, lets ShowDurationEffect spawn a new
                    // effect for the new facing.
                    if (curDicection != owner.Unit.CurDirection)
                    {
                        this.DespawnDurationEffect();
                        curDicection = owner.Unit.CurDirection;
                    }
                }
                break;

            case BulletAttackType.RollBall:
                {
                    Vector3 castTargetPos = owner.Unit.transform.position + owner.Unit.transform.forward * this.GetBaseDistanceMax();
                    SetCastTargetPos(castTargetPos);
                    newBullet = CreateBullet<BulletRollBall>(resBullet.Name);
                }
                break;
            case BulletAttackType.FixedDirection:
                {
                    // The target is the bullet's own start point.
                    Vector3 castTargetPos = this._startBulletPosition;
                    SetCastTargetPos(castTargetPos);
                    newBullet = CreateBullet<BulletFixedDirection>(resBullet.Name);
                }
                break;
            case BulletAttackType.GuidedMissileCurve:
                {
                    { 
                        // Without a nearby target, the tracked transform is cleared and the
                        // previous TargetPosition is kept.
                        MSUnitObject targetUnitObject = TargetFilter.SelectNearest(Owner.Unit, this.res.DistanceMax);
                        if (targetUnitObject == null)
                        {
                            SetCastTargetPos(null);
                        }
                        else
                        {
                            SetCastTargetPos(targetUnitObject.transform);
                            Vector3 targetPos = targetUnitObject.transform.position;

                            CharacterController controller = targetUnitObject.GetComponent<CharacterController>();
                            if (controller != null)
                            {
                                targetPos.y += controller.height * 0.5f;
                            }

                            SetCastTargetPos(targetPos);
                        }

                        UpdateWeaponPosition();
                    }
                    newBullet = CreateBullet<BulletMissileCurve>(resBullet.Name);
                }
                break;

            case BulletAttackType.GuidedMissileTrace:
                {
                    Vector3 castTargetPos = owner.Unit.transform.position + owner.Unit.transform.forward * this.GetBaseDistanceMax();
                    SetCastTargetPos(castTargetPos);
                    newBullet = this.CreateBullet<BulletGuidedMissleTrace>(resBullet.Name);
                }
                break;

            case BulletAttackType.GuidedMissileTraceRush:
                {
                    MSUnitObject targetUnitObject = TargetFilter.SelectNearest(Owner.Unit, this.res.DistanceMax);
                    // Same choice as the tracking case, with an off-screen target ignored, but
                    // without refreshing the weapon position.
                    if (targetUnitObject != null && MSUtil.IsInScreen(targetUnitObject.transform.position))
                    {
                        SetCastTargetPos(targetUnitObject.transform);
                        Vector3 targetPos = targetUnitObject.transform.position;

                        CharacterController controller = targetUnitObject.GetComponent<CharacterController>();
                        if (controller != null)
                        {
                            targetPos.y += controller.height * 0.5f;
                        }

                        SetCastTargetPos(targetPos);
                    }
                    else
                    {
                        SetCastTargetPos(null);
                    }

                    newBullet = CreateBullet<BulletGuidedMissleTraceRush>(resBullet.Name);
                }
                break;

            case BulletAttackType.GuideMissileRushCurve:
                {
                    Vector3 castTargetPos = owner.Unit.transform.position + owner.Unit.transform.forward * this.GetBaseDistanceMax();
                    SetCastTargetPos(castTargetPos);

                    BulletGuideMissileRushCurve bullet = CreateBullet<BulletGuideMissileRushCurve>(resBullet.Name);
                    newBullet = bullet;
					
                    // The bullet index counts up within a wave and restarts in TriggerWaveBullet
                    // and in Cast(). The wave index comes from TriggerWaveBullet.
                    bullet.BulletIndex = bulletIndex;
                    bullet.WaveIndex = waveIndex;
                    bulletIndex++;
                }
                break;

            case BulletAttackType.GuideMultipleMissileTrace:
                {
                    Vector3 castTargetPos = owner.Unit.transform.position + owner.Unit.transform.forward * this.GetBaseDistanceMax();
                    SetCastTargetPos(castTargetPos);

                    BulletGuideMultipleMissileTrace bullets = CreateBullet<BulletGuideMultipleMissileTrace>(resBullet.Name);
                    newBullet = bullets;
					
                    bullets.BulletIndex = bulletIndex;
                    bullets.WaveIndex = waveIndex;
                    bulletIndex++;
                }
                break;
        }

        if (newBullet != null)
        {
            InitBullet(newBullet, resBullet);
        }
        else
        {
            return Err.CreateObject;
        }

        return Err.Ok;
    }

    /// <summary>
    /// Asks the generator for an object with this bullet name, returns null when none comes back,
    /// and otherwise returns the T component obtained through Util.TryAddComponent.
    /// </summary>
    public T CreateBullet<T>(string bulletName) where T : Component
    {
        GameObject instance = MSObjectGenerator.Instance.GenerateBullet(bulletName);
        if (instance == null)
        {
            return null;
        }

        return Util.TryAddComponent<T>(instance.gameObject);
    }

    /// <summary>
    /// Fixes the start depth, initialises the bullet toward TargetPosition and then adjusts the
    /// start point and rotation before placing it. Sound, then the fire or duration effect, and
    /// then the optional camera shake follow the placement.
    /// </summary>
    private void InitBullet(NewBullet bullet, ResBullet resBullet, int teamID = -1)
    {
		this._startBulletPosition.z = -10;
        bullet.Init(BulletManager.Instance, resBullet, this, teamID, this._startBulletPosition, this.TargetPosition);
        // With no configured offset, the start point moves half the scaled bullet width along the
        // aim angle. Example: width 40, scale 1 and angle 90 add 20 to y and 0 to x. This happens
        // after Init, so only the final placement sees it.
        if (this.Res.SkillOffsetVec.Equals(Vector3.zero))
        {
            Vector3 vecChange = this.owner.Unit.SkillDirection.rotation.eulerAngles;
            this._startBulletPosition.y += bullet.Width / 2 * bullet.transform.localScale.x * Mathf.Sin(Mathf.Deg2Rad * vecChange.z);
            this._startBulletPosition.x += bullet.Width / 2 * bullet.transform.localScale.x * Mathf.Cos(Mathf.Deg2Rad * vecChange.z);
        }
        angleV = this._startRotation.eulerAngles;


        // For units other than Slug, the z angle goes through the controller's bone angle and then
        // gains the parent's z rotation, so CachedTrans needs a parent there.
        if (this.Owner.Unit.UnitType != UnitType.Slug)
        {
            angleV.z = this.Owner.Unit.Controller.GetBoneAngle(angleV.z);
            angleV.z += this.CachedTrans.parent.rotation.eulerAngles.z;
        }


        
        
        this._startRotation = Quaternion.Euler(angleV);
        GPositionSetter.SetPosition(bullet.gameObject, _startBulletPosition, this._startRotation);

        PlayTriggerSounds();

        if (resBullet.BulletAttackType == BulletAttackType.Laser)
        {
            this.ShowDurationEffect(bullet);
        }
        else
        {
            this.ShowFireEffect();
        }

        // Shakes both axes when the row asks for it.
        if (this.Res.NeedShake)
        {
            CameraShake._instance.Shake(CameraShake.Axis.Both, 0.08f, 0.05f);
        }
    }

    /// <summary>
    /// Uses only the first trigger sound entry. With no group name, the file is played by name
    /// alone. With a group, the file is passed as the variation within that group at full volume.
    /// </summary>
    private void PlayTriggerSounds()
    {
        if (this.Res.triggerSounds != null && this.Res.triggerSounds.Length > 0 && !string.IsNullOrEmpty(this.Res.triggerSounds[0]))
        {
            string _groupName = this.Res.GetTriggerSoundGroupName(0);
            string _fileName = this.Res.GetTriggerSoundFileName(0);

            if (string.IsNullOrEmpty(_groupName))
            {
                if (!string.IsNullOrEmpty(_fileName))
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound(_fileName);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(_fileName))
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound(_groupName, 1.0f, null, 0.0f, _fileName);
                }
            }
        }
    }

    /// <summary>
    /// Copies the bone's world x and y into the transform's local position and keeps its z.
    /// </summary>
    private void UpdateTransformByBone(Transform param , Bone bone)
    {
        Vector3 v = param.localPosition;
        v.x = bone.WorldX;
        v.y = bone.WorldY;
        param.localPosition = v;
    }



    #endregion

    #region Spawn
    /// <summary>
    /// A moving cast effect anchored to the weapon keeps an identity rotation. Any other cast
    /// effect is turned 180 degrees about y when the owner faces left. The effect is added only
    /// when it has a name.
    /// </summary>
    public void ShowCastEffect()
    {
        Quaternion quaternion;
        if (ResCastEffect != null && ResCastEffect.AnchorTargetType == ResEffect.AnchorTarget.Weapon && ResCastEffect.IsMove)
        {
            quaternion = Quaternion.identity;
        }
        else if (this.Owner.Unit.CurDirection.HasValue(MSDirection.Left))
        {
            quaternion = Quaternion.Euler(0, 180, 0);            
        }
        else
        {
            quaternion = Quaternion.identity;
        }

        if (ResCastEffect != null && !string.IsNullOrEmpty(ResCastEffect.Name))
        {
            this.CastEffect = Owner.Unit.AddEffect(ResCastEffect, quaternion);
        }
    }

    /// <summary>
    /// The effect takes the SkillDirection rotation. Its depth is either the absolute SpawnDepth
    /// when forced, or the owner's local z plus SpawnDepth. Example: an owner z of 5 and a depth of
    /// -1 give 4.
    /// </summary>
    public void ShowFireEffect()
    {
        GameObject fireEffect = Owner.Unit.AddEffect(this.ResTriggerEffect, Owner.Unit.SkillDirection.rotation);

        if (fireEffect != null)
        {
            fireEffect.transform.rotation = Owner.Unit.SkillDirection.rotation;

            // 特效需要设置坐标，坐标不一定是主角的
            if (this.ResTriggerEffect != null)
            {
                Vector3 dt = fireEffect.transform.localPosition;

                dt.z = this.ResTriggerEffect.IsForceDepth ? this.ResTriggerEffect.SpawnDepth : this.Owner.Unit.CachedTrans.localPosition.z + this.ResTriggerEffect.SpawnDepth;

                fireEffect.transform.localPosition = dt;
            }
        }
    }

    /// <summary>
    /// Creates the laser's effect only once and parents it to the owner so it moves with the unit.
    /// Later calls only reapply the depth, using the same rule as ShowFireEffect.
    /// </summary>
    private void ShowDurationEffect(NewBullet bullet)
    {
        if (this.ResTriggerEffect != null && !string.IsNullOrEmpty(this.ResTriggerEffect.Name) && this.durationEffect == null)
        {
            this.durationEffect = MSObjectGenerator.Instance.GenerateEffect(ResTriggerEffect.Name);

            if (this.durationEffect != null)
            {
                this.durationEffect.SetActive(true);
                GPositionSetter.SetPosition(this.durationEffect, Owner.Unit, _startPosition, _startRotation);

                this.durationEffect.transform.parent = owner.Unit.transform;
            }
        }

        if (this.ResTriggerEffect != null && this.durationEffect != null)
        {
            //Skill use transform.localPosition
            Vector3 _localPos = durationEffect.transform.localPosition;

            _localPos.z = this.ResTriggerEffect.IsForceDepth ? this.ResTriggerEffect.SpawnDepth : this.Owner.Unit.CachedTrans.localPosition.z + this.ResTriggerEffect.SpawnDepth;

            durationEffect.transform.localPosition = _localPos;
        }
    }

    /// <summary>
    /// Returns the effect to the MSEffect pool and clears the field so that the next laser shot
    /// spawns a new one.
    /// </summary>
    public void DespawnDurationEffect()
    {
        if (this.durationEffect != null)
        {
            SpawnManager.Despawn(EPoolTypes.MSEffect, this.durationEffect.transform);
            this.durationEffect = null;
        }
    }

    /// <summary>
    /// Acts only when the bullet hit a target rather than a block. A hit-anchored effect goes to
    /// the computed hit point. Otherwise a sitting or groveling target lowers the point by height *
    /// (1 - ratio); for example, height 2 and ratio 0.6 lower it by 0.8.
    /// </summary>
    public void ShowAOETargetEffect(MSUnitObject target, Vector3 pos, Quaternion rot, bool isHitBlock, float bulletWidth = 0, float bulletHeight = 0)
    {
        if (resAOETargetEffect == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(resAOETargetEffect.Name))
        {
            return;
        }

        var effectName = resAOETargetEffect.Name;
        if (isHitBlock && !string.IsNullOrEmpty(resAOETargetEffect.HitBlockName))
        {
            effectName = resAOETargetEffect.HitBlockName;
        }

        GameObject effect = null;

        if (!isHitBlock && target != null)
        {
            if (Owner.Unit == null)
            {
                return;
            }

            var eulerAngles = MSUtil.GetRotateFromDirection(owner.Unit.CurDirection);
            effect = target.AddEffect(resAOETargetEffect, eulerAngles);
            if (effect == null)
            {
                return;
            }

            if (resAOETargetEffect.AnchorTargetType == ResEffect.AnchorTarget.Hit)
            {
                effect.transform.position = MSUtil.GetHitPoint(pos, target.Center.transform.position, bulletHeight, bulletWidth, rot.eulerAngles.z);
            }
            else
            {
                Vector3 v = effect.transform.position;
                if (MSUtil.CheckState(target.StateID, StateID.Sit) ||
                MSUtil.CheckState(target.StateID, StateID.Sit))
                {
                    v.y -= target.Motion.CharacterHeight * (1 - target.SitHeightRatio);
                }

                if (MSUtil.CheckState(target.StateID, StateID.Grovel))
                {
                    v.y -= target.Motion.CharacterHeight * (1 - target.GrovelHeightRatio);
                }

                // The lowered point is applied only to effects that are not marked IsMove.
                if (!resAOETargetEffect.IsMove)
                {
                    effect.transform.position = v;
                }
            }
        }
    }

    /// <summary>
    /// On a target hit it places the effect as ShowAOETargetEffect does. On a block hit, or when
    /// there is no target, it spawns the effect by name (the hit-block variant when one exists) at
    /// the impact point.
    /// </summary>
    public void ShowTargetEffect(MSUnitObject target, Vector3 pos, Quaternion rot, bool isHitBlock, float bulletWidth = 0, float bulletHeight = 0)
    {
        if (this.ResTargetEffect == null) return;
        if (string.IsNullOrEmpty(this.ResTargetEffect.Name)) return;

        var effectName = this.ResTargetEffect.Name;

        if (string.IsNullOrEmpty(effectName)) return;

        if (isHitBlock && !string.IsNullOrEmpty(this.ResTargetEffect.HitBlockName))
        {
            effectName = this.ResTargetEffect.HitBlockName;
        }

        GameObject effect = null;

        // 子弹击中敌人或者可破坏物
        if (!isHitBlock && target != null)
        {
            if (Owner.Unit == null)
            {
                return;
            }

            var eulerAngles = MSUtil.GetRotateFromDirection(owner.Unit.CurDirection);
            effect = target.AddEffect(this.ResTargetEffect, eulerAngles);
            
            if (effect == null)
            {
                return;
            }

            if (this.ResTargetEffect.AnchorTargetType == ResEffect.AnchorTarget.Hit)
            {
                effect.transform.position = MSUtil.GetHitPoint(pos, target.Center.transform.position, bulletHeight, bulletWidth, rot.eulerAngles.z);
            }
            else
            {
                Vector3 v = effect.transform.position;
                if (MSUtil.CheckState(target.StateID, StateID.Sit) ||
                MSUtil.CheckState(target.StateID, StateID.Sit))
                {
                    v.y -= target.Motion.CharacterHeight * (1 - target.SitHeightRatio);
                }

                if (MSUtil.CheckState(target.StateID, StateID.Grovel))
                {
                    v.y -= target.Motion.CharacterHeight * (1 - target.GrovelHeightRatio);
                }

                if (!this.ResTargetEffect.IsMove)
                {
                    effect.transform.position = v;
                }
            }
        }
        else
        {
            effect = MSObjectGenerator.Instance.GenerateEffect(effectName);
            // Lowers the point by half of |width * sin(angle)|. Example: width 40 and angle 30
            // give 40 * 0.5 / 2 = 10.
            pos.y -= Mathf.Abs(bulletWidth * Mathf.Sin(Mathf.Deg2Rad * rot.eulerAngles.z) / 2);
            effect.transform.position = pos;
        }
    }
    #endregion

    /// <summary>
    /// Caches SkillDirection if needed, then applies the row's default z angle. Zero or a negative
    /// angle resets the rotation to identity.
    /// </summary>
    public void SetAngle()
    {
        if (this._cachedTrans == null)
        {
            CachedTrans = this.Owner.Unit.SkillDirection;
        }

        if (this.Res.DefaultAngle > 0)
        {
            this.CachedTrans.rotation = Quaternion.Euler(new Vector3(0, 0, this.Res.DefaultAngle));
        }
        else
        {
            this.CachedTrans.rotation = Quaternion.identity;
        }
    }

    /// <summary>
    /// Keeps the previous value when no transform is cached. The test reads the quaternion's y
    /// component, not an Euler angle: a 180 degree turn about y gives y = 1 and pushes z up by 10,
    /// while identity gives y = 0 and pulls z down by 10.
    /// </summary>
    public void UpdateWeaponPosition()
    {
        if (this._cachedTrans == null)
        {
            return;
        }

        // 记录武器位置
        _weaponPosition = CachedTrans.position;
        if (CachedTrans.rotation.y > 0)
        {
            _weaponPosition.z += _revisionDepth;
        }
        else
        {
            _weaponPosition.z -= _revisionDepth;
        }
    }

    #region Property
    public Vector3 _weaponPosition = Vector3.zero;
    /// <summary>
    /// Scratch Euler angles that InitBullet uses while building the start rotation.
    /// </summary>
    private Vector3 angleV = Vector3.zero;
    /// <summary>
    /// Set by Cast(Quaternion) and SetBulletPos, then rebuilt in InitBullet before placement.
    /// </summary>
    protected Quaternion _startRotation;

    public Vector3 StartPos { get { return this._startPosition; } set { this._startPosition = value; } }
    public Quaternion StartRot { get { return this._startRotation; } set { this._startRotation = value; } }

    protected Transform _cachedTrans;
    public Transform CachedTrans
    {
        get
        {
            return _cachedTrans;
        }
        set
        {
            _cachedTrans = value;
        }
    }

    protected MSDirection _currentDirection;
    public MSDirection CurrDir
    {
        get
        {
            return _currentDirection;
        }
        set
        {
            _currentDirection = value;
        }
    }

    protected Transform _targetTrans;
    public Transform TargetTrans
    {
        get { return _targetTrans; }
    }

    protected Vector3 _targetPosition;
    public Vector3 TargetPosition
    {
        get
        {
            return this._targetPosition;
        }
        set
        {
            this._targetPosition = value;
        }
    }

    /// <summary>
    /// A null transform stops tracking but keeps the last TargetPosition. The cases that aim at
    /// mid-height call this first and then overwrite the position with the raised point.
    /// </summary>
    public void SetCastTargetPos(Transform transform)
    {
        _targetTrans = transform;
        if (transform != null)
        {
            TargetPosition = transform.position;
        }
    }

    /// <summary>
    /// Changes only the position, so a transform set earlier stays tracked.
    /// </summary>
    public void SetCastTargetPos(Vector3 pos)
    {
        TargetPosition = pos;
    }
#endregion

    public int ID { get { return this.id; } }
    public MSUnitInfo Owner { get { return this.owner; } }
    public ResSkill Res { get { return this.res; } }
    public int Level { get { return this.level; } }
    public List<SkillAction> Actions { get { return this.actions; } }

    #region CheckTargetMode
    /// <summary>
    /// Collider and Self modes always pass. TargetList needs at least one target, CurrTarget needs
    /// a current target, and any other mode fails.
    /// </summary>
    public bool CheckTargetMode()
    {
        MSUnitObject caster = Owner.Unit;
        switch (this.Res.TargetMode)
        {
            case TargetMode.Collider:
                return true;
            case TargetMode.TargetList:
                if (caster.Targets.Count > 0)
                {
                    return true;
                }
                break;
            case TargetMode.CurrTarget:
                if (caster.Target != null)
                {
                    return true;
                }
                break;
            case TargetMode.Self:
                return true;
            default:
                break;
        }
        return false;
    }

    #endregion

    /// <summary>
    /// Refreshes the weapon position. It removes the laser effect once the shoot button is released
    /// and the owner is casting no skill.
    /// </summary>
    public void OnUpdate()
    {
        UpdateWeaponPosition();

        if (!Owner.Unit.Controller.IsPressShootButton && (this.Owner.Unit.CastingSkill == null))
        {
            this.DespawnDurationEffect();
        }
    }
}
