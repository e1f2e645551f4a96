/*
 * Runs one unit skill: it finds its owning IGBaseicState, prepares the bullet, effects, directing
 * and voice, then fires bullets and supplies their damage and targeting data through the info
 * interfaces it implements. Firing begins in Fire(), also reached by a "FireSkill" message
 * carrying a matching SkillIndex. The first shot of a burst waits FireDelayTime and shows the
 * start effect, voice and directing; later shots go straight to DoFire. DoFire hands off either to
 * a SkillFireSelecter from the bullet prefab or to a distance search followed by FinishFire, and
 * NextFire counts shots in _fireCount and schedules the next Fire until FireCount is reached. Fire
 * reads _state, so the owner must first be resolved, either by the Init coroutine started in
 * OnEnable or by InitSkill.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using System.Collections;

public class MSSkill : MonoBehaviour, IGSetPositionInfo, IGTargetInfo, IGDircetionMoveInfo, IGTargetMoveInfo, IGObjectTriggerInfo, IGObjectHitTriggerInfo, IGKeepAttack, IGAreaAttackInfo, IUpdateFrame
{
    /// <summary>
    /// Tags that searches and bullets treat as targets; Init replaces this default with the set
    /// that the owner's tag maps to through GetTargetTag.
    /// </summary>
    [EnumFlags]
    [SerializeField]
    private EObjectTags _targetTags = EObjectTags.Enemy | EObjectTags.Boss | EObjectTags.Ground;
    /// <summary>
    /// Owner's own tag, copied in Init and exposed through SourceTargetTags.
    /// </summary>
    [SerializeField]
    private EObjectTags _sourceTargetTags;

    [SerializeField]
    protected MSSkillInfo _property;
    /// <summary>
    /// ObscuredInt keeps the value masked in memory; its implicit conversions let OwnerDamage read
    /// and write it as a plain int.
    /// </summary>
    private ObscuredInt _ownerDamage = 0;
    protected Transform _targetTrans;
    protected Vector3 _targetPosition;
    protected Transform _cachedTrans;
    protected IGBaseicState _state;
    protected IGBuff _buff;
    private StartSkillEffect _startSkillEffect;
    private GSearchConditionDistance _basicSearch = new GSearchConditionDistance();
    private GSearchConditionLeftRight _basicSearchLeftRight = new GSearchConditionLeftRight();
    /// <summary>
    /// One list is reused by both search methods and cleared at the start of each call, so a list
    /// returned earlier is overwritten by the next search.
    /// </summary>
    protected List<IGSearchObject> _collects = new List<IGSearchObject>(10);
    /// <summary>
    /// Shots fired so far in the current burst; 0 means the next Fire call starts a new burst.
    /// </summary>
    private int _fireCount;
    private SkillFireSelecter _fire;
    /// <summary>
    /// Delay between shots of a burst; taken from the bullet's SkillFireSelecter when it has one,
    /// otherwise it stays at 1 second.
    /// </summary>
    private float _nextFireTime = 1;
    public int PVPFloor = -1;
    private SkillDirecting _fireDirecting;
    private SkillDirecting _directing;
    /// <summary>
    /// The same instance is handed to every bullet's TriggerDirecting, so all bullets share one
    /// flag; DoFire resets it to false when a burst starts.
    /// </summary>
    private GSharedBool _shownDirecting = new GSharedBool();
    private GDynamicSound _skillVoice;
    float _coolTimeProgress = 0f;
    private bool _isPause = false;
    public GTimeFactor CoolTimeFactor = new GTimeFactor();
    /// <summary>
    /// Init sets this to 0 and then to the stored skill level if one is found; SkillPower and
    /// CoolTime scale by (level - 1), so level 1 gives the base values.
    /// </summary>
    private int level = 1;

    public bool isBlueTeam
    {
        get; set;
    }
    public bool isCoolDown
    {
        get; set;
    }
    public MSSkillInfo Property
    {
        get
        {
            return _property;
        }
        set
        {
            _property = value;
        }
    }

    public int OwnerDamage
    {
        get
        {
            return _ownerDamage;
        }
        set
        {
            _ownerDamage = value;
        }
    }

    public IGBaseicState State
    {
        get
        {
            return _state;
        }
    }

    public IGBaseicState SourceObject
    {
        get
        {
            return _state;
        }
    }

    public bool StopDirectingCamera
    {
        get;
        set;
    }

    public float CoolTimeProgress
    {
        get { return _coolTimeProgress; }
        set
        {
            // Assigning the current value does nothing, so the 0 written every frame after the
            // cooldown ends raises OnCoolDownFinish only once, on the change to 0.
            if (_coolTimeProgress == value)
            {
                return;
            }
            _coolTimeProgress = value;
            if (value == 0 && OnCoolDownFinish != null)
            {
                OnCoolDownFinish();
            }
        }
    }
    public delegate void CoolDownFinish();
    public CoolDownFinish OnCoolDownFinish;

    void Awake()
    {
        _cachedTrans = transform;
        // Registered in Awake and removed in OnDestroy rather than on enable and disable, so the
        // skill stays on the update list while its object is disabled.
        GUnitySingleton<GUpdateManager>.instance.AddListenner(this);
    }

    public void OnDestroy()
    {
        GUnitySingleton<GUpdateManager>.instance.RemoveListenner(this);
    }

    protected virtual void OnEnable()
    {
        // Each enable clears the pause flag; the "PauseSlug" message then sets it, and EnableFire
        // reads it.
        _isPause = false;
        GMessenger<int>.AddListener("FireSkill", Fire);
        GMessenger<bool>.AddListener("PauseSlug", OnPauseSlug);
        // Init runs again on every enable, so the owner, the tags and the level are looked up each
        // time.
        StartCoroutine(Init());
    }

    protected virtual void OnDisable()
    {
        GMessenger<int>.RemoveListener("FireSkill", Fire);
        GMessenger<bool>.RemoveListener("PauseSlug", OnPauseSlug);
    }

    private IEnumerator Init()
    {
        int tryCnt = 0;
        IGBaseicState state = null;
        // Tries up to 10 times with an end-of-frame wait after each try, so an owner that appears
        // in the parents a few frames late is still found; the wait runs even after a success, so
        // Init always takes at least one frame.
        while (state == null && tryCnt < 10)
        {
            state = GComponentUtil.GetInterfaceInParent<IGBaseicState>(_cachedTrans);
            tryCnt++;
            yield return new WaitForEndOfFrame();
        }

        // After 10 misses this assigns null, and the two tag fields keep their previous values.
        _state = state;
        if (_state != null)
        {
            _buff = _state as IGBuff;
            _targetTags = _state.ObjectTag.GetTargetTag();
            _sourceTargetTags = _state.ObjectTag;
        }
        // A positive Angle tilts the skill about Z, for example Angle 45 gives a 45° tilt; zero or
        // a negative Angle resets it to no rotation.
        if (_property.Angle > 0)
        {
            _cachedTrans.localRotation = Quaternion.Euler(new Vector3(0, 0, _property.Angle));
        }
        else
        {
            _cachedTrans.localRotation = Quaternion.identity;
        }

        level = 0;

        // Asks HeroSlugSkillDataManager.GetSkillLevel, through Util.CallMethod, for this skill
        // index's level. The result is used only when the array is non-empty and its first item is
        // non-null.
        var GetSkillLevelData = Util.CallMethod("HeroSlugSkillDataManager", "GetSkillLevel", _property.SkillIndex);
        if (GetSkillLevelData != null && GetSkillLevelData.Length > 0  &&  GetSkillLevelData[0] !=null)
        {
 
            // The first item's text is parsed with int.Parse, which throws on non-numeric text.
            // With no result, level stays 0 and SkillPower drops one PowerAdd step: PowerPercent
            // 100 with PowerAdd 10 gives 90.
            level = int.Parse(GetSkillLevelData[0].ToString());
           
        }
    }

    public virtual void InitSkill(IGBaseicState state = null)
    {
        // The state argument is used only when Init has not already set _state.
        if (_state == null)
        {
            _state = state;
        }
        // && binds before ||, so the look-at component is added when Angle is at most about 0, or
        // lies between 0 and 90: Angle 45 adds it, while 90 and 135 do not.
        if (_property.Angle < 0.00001f || 90 - _property.Angle > 0.00001f && _property.Angle < 180 && _property.Angle > 0)
        {
            GComponentUtil.AddComponentIfNotContain<GObjectLookAtDirection>(gameObject);
        }
        // Lets other components on this GameObject run their InitComponent handlers; a missing
        // receiver is not an error.
        this.SendMessage("InitComponent", SendMessageOptions.DontRequireReceiver);

        _directing = GUnitySingleton<DirectingManager>.instance.GetDirecting(_property.DirectingEffect);
        _fireDirecting = GUnitySingleton<DirectingManager>.instance.GetDirecting(_property.FireDirectingEffect);
        // The start effect is looked up only when there is no fire directing or its ID is none of
        // 7, 6 and 16. Otherwise it is left as it was, and Fire then initializes the directing on
        // its fallbacks.
        if (_fireDirecting == null || (_fireDirecting.ID != 7 && _fireDirecting.ID != 6 && _fireDirecting.ID != 16))
        {
            _startSkillEffect = transform.GetComponentInChildrenFromParent<StartSkillEffect>();
        }

        // Spawns one bullet only to read its SkillFireSelecter and fire interval, then returns it.
        PreloadBullet();
        if (_state != null)
        {
            if (GUnitySingleton<GameStatus>.instance.Hero != null)
            {
                // A voice is built only for BlueTeam or Slug owners while a Hero exists; the clip
                // name joins SkillVoice with the hero's Vox.
                if (_state.ObjectTag.HasValue(EObjectTags.BlueTeam) || _state.ObjectTag.HasValue(EObjectTags.Slug))
                {
                    var vox = GUnitySingleton<GameStatus>.instance.Hero.Vox;
                    _skillVoice = new GDynamicSound(vox + "_skill_voice", Property.SkillVoice + "_" + vox);
                }
            }
        }

        SpawnManager.PreloadEffect(_property.FireEffectName, 1);
        SpawnManager.PreloadEffect(_property.HitEffectName, 1);

        // Both directings start switched off; Fire switches the fire directing on at the start of
        // a burst.
        if (_directing != null)
        {
            _directing.Off();
        }
        if (_fireDirecting != null)
        {
            _fireDirecting.Off();
        }
    }

    private void PreloadBullet()
    {
        GameObject bullet = MSObjectGenerator.Instance.GenerateBullet(_property.BulletName);
        if (bullet == null)
        {
            GLog.LogError("error can not create skill( {0} : prefabname : {1} )", _property.BulletName, name);
            return;
        }
        _fire = bullet.GetComponent<SkillFireSelecter>();
        if (_fire != null)
        {
            // Without a SkillFireSelecter on the bullet, _nextFireTime keeps its current value.
            _nextFireTime = _fire.NextFireTime;
        }
        if (_fire != null)
        {
            _nextFireTime = _fire.NextFireTime;
        }
        PreloadDespawn(bullet);
    }

    private static void PreloadDespawn(GameObject go)
    {
        // Bullets flagged IsDisableDespawn are only deactivated; all others go back to the
        // MSBullet pool.
        if (go.GetComponent<GObjectAutoDespawner>() && go.GetComponent<GObjectAutoDespawner>().IsDisableDespawn)
        {
            go.SetActive(false);
        }
        else
        {
            SpawnManager.Despawn(EPoolTypes.MSBullet, go.transform);
        }
    }

    public virtual void Fire()
    {
        // The broadcast, voice and fire directing happen only for BlueTeam or Slug owners; other
        // owners go straight to the firing logic below.
        if (_state.ObjectTag.HasValue(EObjectTags.BlueTeam) || _state.ObjectTag.HasValue(EObjectTags.Slug))
        {
            GMessenger<MSSkill>.Broadcast("OnFireSkill", this);
            if (_fireCount == 0)
            {
                StartCoroutine(PlayVoiceSound());
            }
            // The directing runs only on a burst's first shot, when camera directing is not
            // stopped and IsStartDirecting accepts its ID; a DirectingBlind first receives the
            // center effect name.
            if (!StopDirectingCamera && _fireDirecting != null && SkillConstant.IsStartDirecting(_fireDirecting.ID) && _fireCount == 0)
            {
                if (_fireDirecting != null && _fireDirecting as DirectingBlind)
                {
                    (_fireDirecting as DirectingBlind).BlindEffectPrefabName = _property.CenterEffectName;
                }
                // The directing is anchored to the start-effect object when one was found,
                // otherwise to the owner.
                if (_startSkillEffect != null)
                {
                    _fireDirecting.Init(_startSkillEffect.gameObject);
                }
                else
                {
                    _fireDirecting.Init(State.Owner.gameObject);
                }
                _fireDirecting.On();
            }
        }
        
        // A burst's first shot fires after FireDelayTime through a coroutine. Meanwhile it shows
        // the start effect and registers the skill with the owner's controller, and a positive
        // AttackType also broadcasts "OnSkillDamageBlock".
        if (_fireCount == 0)
        {
            StartCoroutine(DoFireDelay(_property.FireDelayTime));
            ShowSkillEffect();

            var msControllerBase = _state.Owner.GetComponentInChildren<MSControllerBase>();
            if (msControllerBase != null)
                msControllerBase.UserSkill(this);

            if(Property.AttackType > 0)
            {
                GMessenger<int>.Broadcast("OnSkillDamageBlock", _property.SkillIndex);
            }

        }
        else
        {
            // Later shots of a burst fire at once; the spacing between them comes from NextFire.
            DoFire();
        }
        // Sent on every call with a positive AttackType, for the first shot and for each later
        // shot.
        if (_property.AttackType > 0)
        {
            _state.Owner.BroadcastMessage("OnFireSkill", this, SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void Fire(int id)
    {
        if (id == _property.SkillIndex)
            Fire();
    }

    /// <summary>
    /// Aims at the transform's position at this moment and spawns straight away, skipping the
    /// first-shot delay and directing.
    /// </summary>
    public void Fire(Transform target)
    {
        _targetTrans = target;
        SetTargetPosition();
        FinishFire();
    }

    public void Fire(Vector3 targetPos)
    {
        _targetTrans = null;
        _targetPosition = targetPos;
        FinishFire();
    }

    /// <summary>
    /// Like Fire(Vector3), but the bullet uses the given rotation instead of StartRotation.
    /// </summary>
    public void Fire(Vector3 targetPos, Quaternion rotation)
    {
        _targetTrans = null;
        _targetPosition = targetPos;
        GameObject bullet = GenerateSkillBullet(_property.BulletName);
        if (bullet != null)
        {
            GPositionSetter.SetPosition(bullet, this, StartPosition, rotation);
        }
        NextFire(bullet);
        ShowFireEffect(transform.position);
    }

    /// <summary>
    /// Re-enters Fire, so each later shot repeats the broadcasts and the owner's "OnFireSkill"
    /// message.
    /// </summary>
    IEnumerator FireDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        Fire();
    }

    IEnumerator DoFireDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        DoFire();
    }

    private void DoFire()
    {
        if (_fireCount == 0)
        {
            _shownDirecting.Value = false;
        }
        // With a selecter on the bullet, the selecter decides how bullets spawn, and a single-shot
        // skill finishes it at once. Without one, the skill searches within 700 units, aims and
        // spawns through FinishFire.
        if (_fire != null)
        {
            _fire.Fire(this);
            if (_property.FireCount == 1)
            {
                _fire.Finish();
            }
        }
        else
        {
            // Cleared first so that a search finding nothing leaves null, and SetTargetPosition
            // then falls back to the point 300 units ahead.
            _targetTrans = null;
            this.SearchTarget(700, true);
            SetTargetPosition();
            FinishFire();
        }
    }

    /// <summary>
    /// Spawns the bullet at this skill's position and rotation, advances the burst through NextFire
    /// and shows the fire effect at the same point.
    /// </summary>
    private void FinishFire()
    {
        GameObject bullet = GenerateSkillBullet(_property.BulletName);
        if (bullet != null)
        {
            GPositionSetter.SetPosition(bullet, this, StartPosition, StartRotation);
        }
        NextFire(bullet);
        ShowFireEffect(transform.position);
        GLog.LogEditor("Skill Damage {0}", Damage);
    }

    /// <summary>
    /// Returns the point 300 units along x: any positive Y euler angle, such as 180, counts as
    /// facing left. For example, x = 100 with yaw 180 gives x = -200, and yaw 0 gives x = 400.
    /// </summary>
    public Vector3 GetDefaultTargetPosition()
    {
        Vector3 targetPos = _cachedTrans.position;
        if (_cachedTrans.rotation.eulerAngles.y > 0.0f)
        {
            targetPos.x -= 300;
        }
        else
        {
            targetPos.x += 300;
        }
        return targetPos;
    }

    /// <summary>
    /// Uses the same 300-unit rule when there is no target; otherwise copies the target's current
    /// position, which is not followed afterwards.
    /// </summary>
    private void SetTargetPosition()
    {
        if (_targetTrans == null)
        {
            _targetPosition = _cachedTrans.position;
            if (_cachedTrans.rotation.eulerAngles.y > 0.0f)
            {
                _targetPosition.x -= 300;
            }
            else
            {
                _targetPosition.x += 300;
            }
        }
        else
        {
            _targetPosition = _targetTrans.position;
        }
    }

    /// <summary>
    /// Only multi-shot skills count shots. With FireCount 3, the first two shots raise _fireCount
    /// to 1 and 2 and schedule Fire; the third reaches 3, wraps to 0 and finishes the selecter. A
    /// bullet carrying SkillInterface finishes the selecter without counting.
    /// </summary>
    private void NextFire(GameObject go)
    {
        if (_property.FireCount > 1)
        {
            if (_fireCount < _property.FireCount && go.GetComponent<SkillInterface>() == null)
            {
                _fireCount++;
                if (_fireCount == _property.FireCount)
                {
                    _fireCount = 0;
                    if (_fire != null)
                    {
                        _fire.Finish();
                    }
                }
                else
                {
                    // A delay above the epsilon waits in a coroutine; a zero delay calls Fire
                    // again at once, in the same frame.
                    if (_nextFireTime > 0.00001f)
                    {
                        StartCoroutine(FireDelay(_nextFireTime));
                    }
                    else
                    {
                        Fire();
                    }
                }
            }
            else
            {
                if (_fire != null)
                {
                    _fire.Finish();
                }
            }
        }
    }

    public GameObject GenerateSkillBullet(string name)
    {
        GameObject bullet = MSObjectGenerator.Instance.GenerateBullet(name);
        if (bullet == null)
        {
            GLog.LogError("error can not create skill( {0} : prefabname : {1} )", _property.Name, name);
            return null;
        }

        // The despawner's IsDisableDespawn flag is cleared during the deactivate and reactivate
        // below and restored afterwards.
        bool isDisableDepawn = false;
        GObjectAutoDespawner despawner = bullet.GetComponent<GObjectAutoDespawner>();
        if (despawner && despawner.IsDisableDespawn)
        {
            isDisableDepawn = despawner.IsDisableDespawn;
            despawner.IsDisableDespawn = false;
        }

        // Deactivating before configuring means reactivation runs the bullet components' OnEnable
        // after sounds, hit effect and directing are set.
        bullet.SetActive(false);
        if (_directing != null)
        {
            // Bullets without TriggerDirecting, or skills without a directing, get no directing
            // link.
            TriggerDirecting triggerDirecting = bullet.GetComponent<TriggerDirecting>();
            if (triggerDirecting != null)
            {
                triggerDirecting.Showed = _shownDirecting;
                triggerDirecting.Directing = _directing;
            }
        }

        PlaySound(bullet);
        SetHitEffect(bullet);
        bullet.SetActive(true);

        if (isDisableDepawn)
        {
            despawner.IsDisableDespawn = true;
        }

        return bullet;
    }

    public void ShowFireEffect(Vector3 pos)
    {
        // An empty FireEffectName shows no effect; the effect uses this skill's local rotation.
        if (!string.IsNullOrEmpty(_property.FireEffectName))
        {
            GameObject effect = MSObjectGenerator.Instance.GenerateEffect(_property.FireEffectName);
            if (effect != null)
            {
                effect.SetActive(true);
                GPositionSetter.SetPosition<MSSkill>(effect, this, pos, transform.localRotation);
            }
        }
    }

    public void SetHitEffect(GameObject bullet)
    {
        // A TriggerTargetPositionEffect on the bullet takes the hit effect name; otherwise a
        // TriggerEffect is added if missing and takes it.
        TriggerTargetPositionEffect triggerTargetPositionEffect = bullet.GetComponent<TriggerTargetPositionEffect>();
        if (triggerTargetPositionEffect != null)
        {
            triggerTargetPositionEffect.EffectName = _property.HitEffectName;
        }
        else
        {
            TriggerEffect triggerEffect = GComponentUtil.AddComponentIfNotContain<TriggerEffect>(bullet);
            triggerEffect.EffectName = _property.HitEffectName;
        }
    }

    public IEnumerator PlayVoiceSound()
    {
        // After VoiceDelayTime, the EFFECT bus drops to half volume and returns to full 1.5
        // seconds later. This happens even when no voice was built.
        yield return new WaitForSeconds(_property.VoiceDelayTime);
        MasterAudio.SetBusVolumeByName("EFFECT", 0.5f);
        Invoke("EFFECTSoundOn", 1.5f);
        if (_skillVoice != null)
        {
            _skillVoice.Play();
        }
    }

    public void EFFECTSoundOn()
    {
        MasterAudio.SetBusVolumeByName("EFFECT", 1f);
    }
    public void PlaySound(GameObject bullet)
    {
        // Each of the three optional sound components gets its matching fire sound, and any that
        // are absent are skipped.
        PlaySoundStart ps = bullet.GetComponent<PlaySoundStart>();
        if (ps != null)
        {
            ps.Play(_property.FireSound1);
        }
        PlaySoundMiddle pm = bullet.GetComponent<PlaySoundMiddle>();
        if (pm != null)
        {
            pm.Play(_property.FireSound2);
        }
        PlaySoundBomb pb = bullet.GetComponent<PlaySoundBomb>();
        if (pb != null)
        {
            pb.Play(_property.FireSound3);
        }
    }

    public List<IGSearchObject> SearchTarget(float distance = 700, bool sortTarget = true)
    {
        _collects.Clear();
        _basicSearch.State = _state;
        _basicSearch.SearchTrans = _cachedTrans;
        _basicSearch.SearchDistance = distance;
        // Fills the shared list with objects that have the target tags and pass the distance
        // condition.
        GameObjectManager.Search(_targetTags, _basicSearch, _collects);
        if (_collects.Count > 0 && sortTarget)
        {
            GameObjectManager.SortDistance(_cachedTrans.position, _collects);
            // Takes the element at Count/2 of the sorted list, for example index 2 of 5 or index 1
            // of 2. With sortTarget false, the list stays unsorted and the target fields are not
            // changed.
            IGSearchObject collect = _collects[_collects.Count/2];
            _targetTrans = collect.SearchTransform;
            _targetPosition = _targetTrans.position;
        }
        return _collects;
    }

    public List<IGSearchObject> SearchLeftRightTarget(MSDirection currentDirection, float distance = 700, bool sortTarget = true)
    {
        _collects.Clear();
        _basicSearchLeftRight.State = _state;
        _basicSearchLeftRight.SearchTrans = _cachedTrans;
        _basicSearchLeftRight.SearchDistance = distance;
        // Same flow as SearchTarget, but the condition also uses the given facing direction.
        _basicSearchLeftRight.CurrentDirection = currentDirection;
        GameObjectManager.Search(_targetTags, _basicSearchLeftRight, _collects);
        if (_collects.Count > 0 && sortTarget)
        {
            GameObjectManager.SortDistance(_cachedTrans.position, _collects);
            IGSearchObject collect = _collects[_collects.Count / 2];
            _targetTrans = collect.SearchTransform;
            _targetPosition = _targetTrans.position;
        }
        return _collects;
    }

    public bool EnableFire()
    {
        // Firing is blocked only while paused, or while the owner's controller is jumping and the
        // skill does not allow jumping; every other case returns true.
        if (_isPause)
        {
            return false;
        }
        MSControllerBase msControllerBase = _state.Owner.GetComponentInChildren<MSControllerBase>();
        if (msControllerBase != null && msControllerBase.isJumping() && !Property.IsJump)
            return false;

        if (msControllerBase != null && !msControllerBase.isUserSkill(this))
        {
            return true;
        }

        if (Property.AttackType <= 0) return true;
        
        return true;
    }

    public void ShowSkillEffect()
    {
        // Only a burst's first shot shows the start effect, and only when InitSkill found one.
        if (_fireCount == 0 && _startSkillEffect != null)
        {
            _startSkillEffect.ShowEffect(_property.CenterEffectName);
        }
    }

    void OnPauseSlug(bool isPause)
    {
        _isPause = isPause;
    }

    #region IGKeepAttack

    public int KeepAttackDamage
    {
        get
        {
            return _property.KeepAttackDamage;
        }
    }
    public EObjectTags TargetTags
    {
        get
        {
            return _targetTags;
        }
    }
    public float Speed
    {
        get
        {
            return _property.Speed;
        }
    }
    public Quaternion StartRotation
    {
        get
        {
            return _cachedTrans.rotation;
        }
    }
    #endregion

    #region IGObjectTriggerInfo

    public float CriticalDamagePercent
    {
        get
        {
            return 0;
        }
    }
    public int DebuffPercent
    {
        get
        {
            return _property.DebuffPercent;
        }
    }
    #endregion

    #region IGObjectHitTriggerInfo

    public int Damage
    {
        get
        {
            // Owner damage minus any buff PowerUp, for example 120 - 20 = 100; owners that are not
            // IGBuff give their plain Damage.
            int heroStat = _state.Damage;
            if (_buff != null)
                heroStat -= _buff.PowerUp;
            return heroStat;
        }
    }
    public int MinDamagePercent
    {
        get
        {
            return _property.MinDamage;
        }
    }
    public int MaxDamagePercent
    {
        get
        {
            return _property.MaxDamage;
        }
    }
    public int SkillPower
    {
        get
        {
            // Example: PowerPercent 150, PowerAdd 10 and level 3 give 150 + 10 × 2 = 170.
            return _property.PowerPercent +  _property.PowerAdd * (level - 1);
        }
    }
    public int AttackerLevel
    {
        get
        {
            return _state.Level;
        }
    }
    public int ReducePercent
    {
        get
        {
            return _state.Owner.GameObjectData.ReducePercent;
        }
    }
    public int Critical
    {
        get
        {
            return _state.Owner.GameObjectData.Critical;
        }
    }
    public int ObjectHP
    {
        get
        {
            return _property.HP;
        }
    }

    public float CoolTime
    {
        get
        {
            // Example: CoolTime 10, CoolAdd -0.5 and level 5 give 10 - 0.5 × 4 = 8.
            return _property.CoolTime +_property.CoolAdd *(level - 1 );
        }
    }

    public float FireRate
    {
        get
        {
            return 1;
        }
    }

    public int WeaponDamageCorrect
    {
        get
        {
            return 1;
        }
    }

    public EWeaponAttackTypes AttackType
    {
        get
        {
            // Casts the stored int; code elsewhere compares the raw int with 0.
            return (EWeaponAttackTypes)_property.AttackType;
        }
    }

    public string WeaponDieSkeleton
    {
        get
        {
            return _property.WeaponDieSkeleton;
        }
    }

    public string WeaponDieAni
    {
        get
        {
            return _property.WeaponDieAni;
        }
    }

    public string WeaponDieEffect
    {
        get
        {
            return _property.WeaponDieEffect;
        }
    }
    #endregion

    public EObjectTags SourceTargetTags
    {
        get
        {
            return _sourceTargetTags;
        }
        set
        {
            _sourceTargetTags = value;
        }
    }

    public int CurrentFloor
    {
        get
        {
            return State.CurrentFloor;
        }
    }

    public int DebuffStatus
    {
        get
        {
            return 0;
        }
    }

    public int MSObjectType
    {
        get
        {
            return State.MSObjectType;
        }
        set
        {
            State.MSObjectType = value;
        }
    }

    public Vector3 StartPosition
    {
        get
        {
            return _cachedTrans.position;
        }
    }

    public Vector3 TargetPosition
    {
        get
        {
            return _targetPosition;
        }
        set
        {
            _targetPosition = value;
        }
    }

    public Transform TargetTrans
    {
        get
        {
            return _targetTrans;
        }
        set
        {
            _targetTrans = value;
        }
    }

    public float KeepAttackTime
    {
        get
        {
            return _property.KeepAttackTime;
        }
    }

    public Transform StartTrans
    {
        get { return _cachedTrans; }
    }

    public int AreaSize
    {
        get { return _property.DamageRadius; }
    }

    public void UpdateFrame(float deltaTime)
    {
        // A factor of 1 or more means the cooldown is done. Between 0 and 1, the remaining time is
        // (1 - factor) × CoolTime, so factor 0.25 with CoolTime 8 gives 6. A factor of 0 or less
        // leaves the progress unchanged.
        if (CoolTimeFactor.factor >= 1)
        {
            CoolTimeProgress = 0;
        }
        else if (CoolTimeFactor.factor > 0.0f)
        {
            CoolTimeProgress = (1 - CoolTimeFactor.factor) * CoolTime;
        }
    }
}
