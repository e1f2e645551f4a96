/*
 * Adds automatic fire on top of MSWeapon using three alarms ticked in Update with Time.time. The
 * fire alarm only advances while the subscribed search reports a target, the reload alarm starts
 * after a full magazine, and a third alarm hides the default effect once shots stop. InitWeapon
 * wires these after the base setup and subscribes to the SearchTarget from SetAutoLook. If that
 * returns null, the weapon never gets a target and so never fires on its own.
 */
using UnityEngine;
using System;

public class MSWeaponAuto : MSWeapon {
	protected 	int		_fireCount = 0;
	
	private	WeaponDefaultEffect		_defaultEffect;

	protected GObserver<SearchTargetParam> _targetSubscriber = new GObserver<SearchTargetParam>();
	
	private GAlarm _fireAlarm = new GAlarm();
	private GAlarm _reloadAlarm = new GAlarm();
	private GAlarm _hideDefalutEffetAlarm = new GAlarm();
	
	public	override	Transform TargetingTransform
	{ 
		get {
			return _targetSubscriber.ObserverData.TargetTrans;
		}
	}
	
	public	override	bool	IsReloading
	{ 
		get {
			return false == _reloadAlarm.Stop;
		}
	}
			
	protected	override	void	InitWeapon()
	{
		base.InitWeapon();
		
		_reloadAlarm.GoalEvent = OnFinishedReloadTime;
		_reloadAlarm.Stop = true;
		
		_fireAlarm.SetAlarm(OnFire, FireRate, Time.time);
		
		_fireCount = 0;

		SearchTarget searchTarget = SetAutoLook();
		if (searchTarget == null) {
			return;
		}

		SetDefaultEffect( searchTarget );
		_targetSubscriber.Subscribe( searchTarget.SearchTargetProvider );
	}
	
	protected	override	void	OnEnable()
	{
		base.OnEnable();
		
		_fireCount = 0;
		_reloadAlarm.Stop = true;
		_fireAlarm.StartTime = Time.time;
		// Fire timing restarts from the enable time, and the alarm stays stopped if firing was
		// disabled.
		_fireAlarm.Stop = !_isEnableFire;
	}
	
	protected	virtual	void	OnDisable()
	{
		_fireAlarm.Stop = true;	
		_reloadAlarm.Stop = true;
	}
	
	public	override	bool	EnableAttack( GameObject target )
	{
		if( null == TargetingTransform ) return false;
		
		return base.EnableAttack( target );
	}
	
	public	override	void	EnableFire()
	{
		base.EnableFire();
		
		_fireAlarm.Start(FireRate, Time.time);
	}
	
    public	override	void	DisableFire()
	{
	    base.DisableFire();
	    
	    _fireAlarm.Stop = true;
	    OnHideDefalutEffect();
	}
	
	protected override void Update()
	{
		base.Update();
	
		if( _targetSubscriber.IsReceiving ) {
			// OnFire reads the target's position, so the fire alarm is only ticked while a target
			// transform exists.
			if( null != _targetSubscriber.ObserverData.TargetTrans ) {
				_fireAlarm.Update(Time.time);
			}
		}
			
		_reloadAlarm.Update(Time.time);
		_hideDefalutEffetAlarm.Update(Time.time);
	}
	
	private	void	OnFire()
	{
		// This triggers when the count reaches Magazine, so Magazine
		// shots are fired before reloading. A magazine of 0 or less never reloads.
		if( 0 < Property.Magazine && _fireCount >=Property.Magazine)
		{
			_fireAlarm.Stop = true;
			_reloadAlarm.Start(ReloadTime, Time.time);
	        OnHideDefalutEffect();
	        
	        if (HUD != null)
	        {
		       HUD.ShowReloadIcon(ReloadTime);
		    }
		    
			return;
		}
		
		_targetTrans = _targetSubscriber.ObserverData.TargetTrans;
        _targetPosition = _targetTrans.position;
        
		Fire();
	}
	
	public	override	GameObject Fire()
	{
		GameObject lv_bullet = base.Fire();
		
		_fireCount++;
		// The next interval is measured from this shot rather than from the alarm's previous
		// start.
		_fireAlarm.StartTime = Time.time;
		
		ShowDefaultEffect( lv_bullet );
		
		return lv_bullet;
	}
	
	protected	void ShowDefaultEffect(GameObject go)
	{
		if( null != _defaultEffect )
		{
			// Each shot pushes the hide time back to FireRate plus one second. With a FireRate of
			// 0.5, the effect hides 1.5 seconds after the last shot.
			_hideDefalutEffetAlarm.Start(FireRate+1f, Time.time);
			
			if( null == _defaultEffect.EffectObject )
			{
				// The first shot creates the effect from the bullet's prefab name, so that bullet
				// needs a PrefabNameSetter.
				_defaultEffect.SetEffect( go.GetComponent<PrefabNameSetter>().PrefabName );
			}
			else if( false == _defaultEffect.EffectObject.activeSelf )
			{
				_defaultEffect.EffectObject.SetActive(true);
			}
		}
	}
	
	public	override	void HideDefaultEffect( MSDirection dir )
	{
		// Turns the existing default effect toward dir. Nothing happens before the effect exists.
		if( null != _defaultEffect && null != _defaultEffect.EffectObject ) 
		{
			_defaultEffect.Rotate( dir );
		}
	}
	
	private	void	OnHideDefalutEffect()
	{
		_hideDefalutEffetAlarm.Stop = true;
		
		if( null != _defaultEffect && null != _defaultEffect.EffectObject ) 
		{
			_defaultEffect.EffectObject.SetActive(false);
		}	
	}
		    
	private void OnFinishedReloadTime()
	{
		_fireCount = 0;
		_reloadAlarm.Stop = true;
		
		// A weapon whose firing was disabled during reload stays idle until EnableFire.
		if (IsEnableFire) {
			_fireAlarm.Start(FireRate, Time.time);
		}
	}	    
	
	private	void	SetDefaultEffect( SearchTarget search )
	{
		// The alarm is created stopped, so the effect is only hidden after a shot has started it.
		_hideDefalutEffetAlarm.SetAlarm(OnHideDefalutEffect, 2, Time.time);
		_hideDefalutEffetAlarm.Stop = true;
 	   	 	
		_defaultEffect = GetComponent<WeaponDefaultEffect>();
	}
	
}
