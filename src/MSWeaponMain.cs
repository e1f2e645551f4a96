/*
 * Adds a magazine-and-reload cycle and a timed default effect to MSWeapon. Fire counts shots in
 * _fireCount, and once CheckMagzine sees the count reach Property.Magazine it starts _reloadAlarm.
 * When that alarm finishes, OnFinishedReloadTime resets the count to zero. A weapon with
 * ReloadTime of zero or less clears isCanFire instead of reloading. Update must keep advancing
 * both alarms: the reload alarm on Time.time and the effect-hiding alarm on realtimeSinceStartup.
 */
using System;
using UnityEngine;

/// <summary>
/// 메인 화면에서 조준하는 무기
/// </summary>
public class MSWeaponMain : MSWeapon, IGObserver<MSDirection>
{
    protected int _fireCount;   //발사 횟수
    IDisposable _directionDisposable;   //방향 IDisposable

    protected GObserver<SearchTargetParam> _targetSubscriber = new GObserver<SearchTargetParam>();    //조준할 SearchTarget 데이터를 받기 위한 옵저버
    /// <summary>
    /// Its Stop flag is the reload state: IsReloading is true exactly while Stop is false.
    /// </summary>
    GAlarm _reloadAlarm = new GAlarm();  //재장전 타이머 
    bool _isDirectHide; //이펙트 숨기기

    WeaponDefaultEffect _defaultEffect; //탄창이 1줄 이상일 때 나오는 이펙트
    GAlarm _hideDefalutEffetAlarm = new GAlarm();
    /// <summary>
    /// Cleared once a weapon with ReloadTime &lt;= 0 has used up its magazine; while it is false,
    /// Fire returns null.
    /// </summary>
    protected bool isCanFire = true;

    /// <summary>
    /// Magazine이 1 이상일 때 등장히는 기본 미사일 이펙트
    /// </summary>
    public WeaponDefaultEffect DefaultEffect
    {
        get { return _defaultEffect; }
        set { _defaultEffect = value; }
    }

    public override Transform TargetingTransform
    {
        get
        {
            return _targetSubscriber.ObserverData.TargetTrans;
        }
    }

    /// <summary>
    /// 재장전하는지 여부
    /// </summary>
    public override bool IsReloading
    {
        get { return !_reloadAlarm.Stop; }
    }


    protected override void InitWeapon()
    {
        base.InitWeapon();
        // The goal callback is set before any reload can start, and Stop = true means the weapon
        // is not reloading.
        _reloadAlarm.GoalEvent = OnFinishedReloadTime;
        _reloadAlarm.Stop = true;

        SearchTarget search = SetAutoLook();
        if (_state != null)
            SetDefaultEffect(_state.Owner.gameObject.GetInterface<IGDirectionChangeProvider>());
        if (search != null)
        {
            _targetSubscriber.Subscribe(search.SearchTargetProvider);
        }


    }
    protected override void OnEnable()
    {
        base.OnEnable();
        // Cancels a running reload without resetting _fireCount.
        _reloadAlarm.Stop = true;
    }

    protected virtual void OnDisable()
    {
        _reloadAlarm.Stop = true;
        if (_directionDisposable != null) _directionDisposable.Dispose();
    }
    public override void CheckMagzine(bool playSound = true)
    {
        // Example: Magazine 5, _fireCount 5 and ReloadTime 2 start a 2-second reload. With
        // _fireCount 4, or with a reload already running, nothing happens, and Magazine 0 never
        // reloads.
        if (_reloadAlarm.Stop == true && Property.Magazine > 0 && _fireCount >= Property.Magazine)
        {
            if (ReloadTime <= 0) // 게이지 액션, 바프 액션 같은 경우 무한 사용
            {
                isCanFire = false;
                return;
            }

            if (playSound && GameStatus.instance.Hero != null)
                SoundController._instance.Get(GameStatus.instance.Hero.EnName, "Reload");

            _reloadAlarm.Start(ReloadTime, Time.time);
            if (HUD != null)
                HUD.ShowReloadIcon(ReloadTime);

            if (Property.Magazine > 1)
                OnHideDefaultEffect();

        }
    }
    protected override void Update()
    {
        base.Update();
        _reloadAlarm.Update(Time.time);
        _hideDefalutEffetAlarm.Update(Time.realtimeSinceStartup);

    }

    public override GameObject Fire(Vector3 position, Quaternion rotate)
    {
        // Example: Magazine 3, _fireCount 3 and ReloadTime 0 refuse the shot and return null.
        if (ReloadTime <= 0 && _fireCount >= Magazine) // 게이지 액션, 바프 액션 같은 경우 무한 사용
        {
            isCanFire = false;
            return null;
        }
        if (!isCanFire)
            return null;

        var go = base.Fire(position, rotate);

        _fireCount++; // 한번에 Fire는 1발로 제한
        ShowDefaultEffect(go);
        return go;
    }

    protected void ShowDefaultEffect(GameObject go)
    {
        // Returning while the effect plays means that only the shot which starts the effect sets
        // the hide delay.
        if (_defaultEffect == null || _defaultEffect.IsPlaying == true) return;

        //기본 이펙트 보여줌
        PrefabNameSetter nameSettter = go.GetComponent<PrefabNameSetter>();
        if (nameSettter)
        {
            // The prefab name and the direct-hide flag are taken from the first bullet only.
            if (_defaultEffect.EffectObject == null)
            {
                _defaultEffect.SetEffect(nameSettter.PrefabName);
                _isDirectHide = nameSettter.DirectHideEffect;
                _hideDefalutEffetAlarm.SetAlarm(OnHideDefaultEffect, 2.0f, Time.realtimeSinceStartup);
            }
            // Example: LifeTime 0.5 hides the effect 0.6 s after this shot; LifeTime 0 with
            // FireRate 0.2 gives 0.3 s.
            if (nameSettter.LifeTime > 0)
            {
                // 볼릿에 있는 이펙트 타임보다 0.1초 더 길게 보여줌
                _hideDefalutEffetAlarm.Start(nameSettter.LifeTime + 0.1f, Time.realtimeSinceStartup);
            }
            else
            {
                // 발사 속도 보다 0.1초 더 길게 보여줌
                _hideDefalutEffetAlarm.Start(FireRate + 0.1f, Time.realtimeSinceStartup);
            }
        }

        _defaultEffect.Show();
    }

    // 차량에서는 이펙트 계속 보여주기
    public override void HideDefaultEffect(MSDirection dir)
    {
        // Stopping the alarm keeps OnHideDefaultEffect from overriding this hide later.
        _hideDefalutEffetAlarm.Stop = true;

        if (_defaultEffect != null)
        {

            _defaultEffect.Hide(!this._currentDirection.HasValue(dir));

        }
    }

    void OnHideDefaultEffect()
    {
        _hideDefalutEffetAlarm.Stop = true;

        if (_defaultEffect != null)
        {
            _defaultEffect.Hide(_isDirectHide);
        }

    }
    void OnFinishedReloadTime()
    {
        // Resetting the count lets a full magazine be fired again.
        _fireCount = 0;
        _reloadAlarm.Stop = true;
    }

    void SetDefaultEffect(IGDirectionChangeProvider search)
    {
        // Registers the hide callback, then stops it so that it waits until ShowDefaultEffect
        // restarts it.
        _hideDefalutEffetAlarm.SetAlarm(OnHideDefaultEffect, 2.0f, Time.realtimeSinceStartup); // 따로 숨길 시간이
        _hideDefalutEffetAlarm.Stop = true;
        _defaultEffect = GetComponent<WeaponDefaultEffect>();
        if (_defaultEffect != null)
        {

            _directionDisposable = search.DirectionProvider.Subscribe(this);
            _defaultEffect.Hide(true);
        }
    }

    /// <summary>
    /// These observer methods have empty bodies, so direction data, errors and completion are
    /// ignored.
    /// </summary>
    public void OnUpdateObserverState(MSDirection observerData)
    {

    }

    public void OnError(System.Exception error)
    {

    }

    public void OnCompleted()
    {

    }
}
