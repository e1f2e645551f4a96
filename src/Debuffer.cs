/*
 * Base for status effects. Debuff rolls the chance through GameStatus, stores damage and duration,
 * calls the ApplyState hook and shows the effect once, then starts a one-second alarm whose event
 * deals the stored damage. Update advances that alarm while isTime is set and calls Stop once the
 * duration has passed or the owner's HP reaches 0. Init must run first because it binds the owner
 * and the alarm event.
 */
using System;
using UnityEngine;

/// <summary>
/// 슬로우나 리젠불가 중독 등의 상태 이상을 표현하기 위한 클래스
/// </summary>
[System.Serializable]
public abstract class Debuffer
{
    /// <summary>
    /// Invoked from HideEffect, so it fires whenever the effect is hidden, including on every Stop.
    /// </summary>
    public System.Action OnFinished;

    public abstract string EffectName { get; }

    public bool IsEnable = true;
    protected float _posionStartTime = 0;           // 상테이상 기능을 실행한 시작시간
    protected int _damage = 0;
    protected float _keepTime = 0;
    protected GameObject _effect;
    protected IGBaseicState _actionOwner;

    /// <summary>
    /// Its event is PosionAttack, and while it is not stopped the debuff counts as running.
    /// </summary>
    protected GAlarm mPoisonAttackAlarm = new GAlarm();
    /// <summary>
    /// Subclasses set this to false to drop both the alarm and the timed expiry.
    /// </summary>
    protected bool isTime = true;

    public GameObject EffectObject
    {
        get { return _effect; }
    }

    public virtual void Init(IGBaseicState actionOwner)
    {
        _actionOwner = actionOwner;

        mPoisonAttackAlarm.GoalEvent = PosionAttack;
        mPoisonAttackAlarm.Stop = true;
    }

    public virtual bool Debuff(int damage, float time, int percent)
    {
        if (!IsEnable)
            return false;

        var instance = GameStatus.instance;
        if (instance.EnableDebuff(percent))
        {
            _damage = damage;
            _keepTime = time;
            ApplyState();

            // A stopped alarm means no debuff is running, so the effect is spawned only on a fresh
            // application; a reapplication keeps the existing one.
            if (mPoisonAttackAlarm.Stop)
            {
                ShowEffect();
            }

            // Restarting from now gives a reapplied debuff its full new time.
            _posionStartTime = Time.time;
            mPoisonAttackAlarm.Start(1f, Time.time);
            return true;
        }
        return false;
    }

    public virtual void Update()
    {
        if (isTime)
        {
            mPoisonAttackAlarm.Update(Time.time);
            if (!mPoisonAttackAlarm.Stop)
            {
                // Example: applied at time 10 with a time of 3, Stop runs on the first frame after
                // 13 in which the alarm is still running.
                if (Time.time - _posionStartTime > _keepTime)
                {
                    Stop();
                }
            }
        }

        // This check does not depend on isTime, so debuffs without a timer still end when the
        // owner dies.
        if (_actionOwner != null && _actionOwner.HP <= 0)
        {
            Stop();
        }
    }

    protected void PosionAttack()
    {
        // With zero damage the alarm only times the debuff; a positive value is dealt as a
        // gun-type hit through the owner's ActionDamage.
        if (_damage > 0)
        {
            ActionDamage posionDamage = _actionOwner.ComponentsObject.GetComponent<ActionDamage>();
            posionDamage.Hit(   _actionOwner.Owner.CachedTrans,
                                null,
                                EWeaponAttackTypes.Gun,
                                string.Empty,
                                string.Empty,
                                string.Empty,
                                _damage,
                                _actionOwner.MSObjectType,
                                _actionOwner.Level,
                                1f,
                                100,
                                0,
                                0,
                                0,
                                0f,
                                100,
                                100,
                                0);
        }
    }

    protected virtual void ApplyState() { }

    public virtual void ShowEffect()
    {
        // The effect is instantiated and parented to the owner's Center only when the download
        // callback runs, so _effect and EffectObject are set from then on.
        GCoroutine.GetInstance.StartCoroutine(AssetManager.Instance.Down(@"Effects/" + EffectName,
                    (u) =>
                    {
                        var goPrefab = MSObjectGenerator.Instance.GenerateEffect(EffectName);
                        if (goPrefab != null)
                        {
                            goPrefab.transform.parent = _actionOwner.Owner.Center;
                            goPrefab.transform.localPosition = Vector3.zero;
                            goPrefab.transform.localRotation = Quaternion.identity;
                            _effect = goPrefab;
                            Resource.UnloadAsset("Effects/" + EffectName, false);
                        }
                    },
                    null));
    }

    public virtual void HideEffect(bool isDirect)
    {
        if (OnFinished != null)
        {
            OnFinished();
        }

        if (_effect != null)
        {
            SpawnManager.Despawn(EPoolTypes.MSEffect, _effect.transform);
            _effect = null;
        }
    }

    public virtual void Stop()
    {
        HideEffect(false);
        _posionStartTime = 0;
        _damage = 0;
        _keepTime = 0;
        mPoisonAttackAlarm.Stop = true;
    }

    private bool EnableBuff(int percent)
    {
        var instance = GameStatus.instance;
        return instance.EnableDebuff(percent);
    }
}
