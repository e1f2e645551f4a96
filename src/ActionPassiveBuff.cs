/*
 * Manages passive buffs that arrive as GMessenger broadcasts. OnEnable subscribes handlers for
 * healing, item drops, bullets, damage blocks, damage reduction, spider bullets, blood frenzy,
 * hunting mode, energy armour and frost; OnDisable unsubscribes them, closes bullets and ends
 * hunting mode. Handlers mostly store settings in fields or start timers, and two repeating
 * GAlarms ticked from Update run periodic healing and item drops. Other code reads the stored
 * settings through public queries such as GetPassiveDamageBreaksValue, PassiveBloodFrenzyChage,
 * HighEnergyArmorCalculate and getDebuffFrost. Several handlers first check that the broadcast
 * targets this unit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Settings for the damage-reduction passive, read by GetPassiveDamageBreaksValue. After reset it
/// is closed, so that query returns 0.
/// </summary>
class PassiveDamageBreaks
{
        public bool     IsOpen ;                    // 开/关
        public bool     IsJudgeMaxValue;            // 是否判定最大值 | 当前值百分比
        public bool     IsJudgePercent ;            // 是否判定为百分比 | 固定值
        public int      JudgeValue ;                // 判定百分比数值 || 判定固定
        public bool     IsChagePercent ;            // 是否减伤百分比 | 固定
        public int      ChageValue ;                // 减伤百分比数值 || 固定数值
        
        public PassiveDamageBreaks()
        {
                reset();
        }
        
        public void reset()
        {
                IsOpen = false ;
                IsJudgeMaxValue = false ;
                IsJudgePercent = false ;
                JudgeValue = 0 ;
                IsChagePercent = false ;
                ChageValue = 0 ;
        }
}

/// <summary>
/// Frost debuff settings stored by PassiveDebuffFrostOpen and handed out through getDebuffFrost.
/// After reset it is closed, with zero layers, damage and time.
/// </summary>
public class PassiveDebuffFrost
{
	public 	bool    IsOpen ;                // 开/关 
	public  int     maxFrostNum ;           // 最大冰冻层数
	public  int     damage ;                // 冰冻伤害
	public 	float 	time ;	                // 增加冰冻层数计时
	
	public PassiveDebuffFrost()
	{
		reset();
	}
	
	public void reset()
	{
		IsOpen = false ;
		maxFrostNum = 0 ;
		damage = 0 ;
		time = 0.0f ;
	}
}

/// <summary>
/// 被动Buff管理
/// </summary>
public class ActionPassiveBuff : ActionComponent<IGBuff>
{
	[SerializeField]
	private Transform _skillEffectParentTrans;
	
	/// <summary>
	/// Repeating alarm for periodic healing. Its interval comes from the PassiveHPUp message, and
	/// OnTickHPUp runs on each goal.
	/// </summary>
	private GAlarm _tickHealAlarm = new GAlarm();
	private int _tickHealUp;
	/// <summary>
	/// _tickHealDouble multiplies the heal while the HP ratio is below _tickHealDoubleRatio.
	/// </summary>
	private float _tickHealDouble;
	private float _tickHealDoubleRatio;
    private string _tickHealUpOrdinaryEffect;
	private string _tickHealUpDoubleEffect;
	
    private PassiveDamageBreaks passiveDamageBreaks = new PassiveDamageBreaks();
    
	/// <summary>
	/// Repeating alarm for periodic item drops, started by the PassiveWeapon message.
	/// </summary>
	private GAlarm _tickWeaponAlarm = new GAlarm();
	private int _tickWeaponIndex;
	private Vector3 _tickWeaponOffsetPos;
	private bool _tickWeaponIsParachute;
    
    private PassiveDebuffFrost passiveDebuffFrost = new PassiveDebuffFrost();
    
    // 毒素感染		
    private bool isPassiveSpiderOpen = false;                       // 是否开启
    
    // 嗜血狂暴
    private bool isPassiveBloodFrenzy = false;                     // 是否开启
    private int curBloodFrenzyNum = 0;                            // 当前嗜血层数
    private int maxBloodFrenzyNum = 0;                            // 最大嗜血层数
    private float bloodFrenzyCritical = 0;                        // 嗜血提升暴击值
    private float bloodFrenzyPower = 0;                           // 嗜血提升攻击值
    private string bloodFrenzyKillEffect = string.Empty;          // 嗜血击杀特效
    private string bloodFrenzyEffect = string.Empty;              // 嗜血达上限特效
    private GameObject bloodFrenzyEffectObject = null;            // 嗜血常驻特效GameObject
    
    //猎人本能
    private bool isUltimateHuntOpen = false;                      // 是否开启
    /// <summary>
    /// Zero means no speed has been captured yet. UltimateHuntOpen stores the pre-buff speed here,
    /// and UltimateHuntClose restores it and sets this back to zero.
    /// </summary>
    private float originalMoveSpeed = 0.0f;                       // 猎人本能-原始速度
    private Coroutine ultimateHuntCoroutine = null;      		  // 猎人本能-计时器
    private string ultimateHuntOpenEffect = null;      			  // 猎人本能-开启特效
    
    //高能装甲
    private bool highEnergyArmorOpen = false ;                    // 是否开启状态
    private float highEnergyArmorTime = 0f ;                      // 附加血条持续时间
    private float highEnergyDamagePercent = 0f ;                  // 生成血条对应比例
    private float highEnergyHpPercent = 0f ;                      // 血条上限对应比例

	/// <summary>
	/// 获得冰冻DEBUFF信息
	/// </summary>
	public PassiveDebuffFrost getDebuffFrost()
	{
		// Returns the live object, so callers see later changes made by PassiveDebuffFrostOpen or
		// reset.
		return passiveDebuffFrost;
	}

	void Awake()
	{
        base.Awake();

        // Both alarms start stopped in repeat mode. Only the matching message handlers start them,
        // and OnDisable stops them again.
        _tickHealAlarm.Stop = true;
        _tickHealAlarm.Mode = GAlarm.EMode.Repeat;
        _tickHealAlarm.GoalEvent = OnTickHPUp;

        _tickWeaponAlarm.Stop = true;
        _tickWeaponAlarm.Mode = GAlarm.EMode.Repeat;
        _tickWeaponAlarm.GoalEvent = OnTickWeapon;

        passiveDamageBreaks.reset();
        passiveDebuffFrost.reset();
        isPassiveSpiderOpen = false;
        isPassiveBloodFrenzy = false;
        curBloodFrenzyNum = 0;
        maxBloodFrenzyNum = 0;
        bloodFrenzyCritical = 0.0f;
        bloodFrenzyPower = 0.0f;
        bloodFrenzyKillEffect = string.Empty;
        bloodFrenzyEffect = string.Empty;
        bloodFrenzyEffectObject = null;
        isUltimateHuntOpen = false;
        originalMoveSpeed = 0.0f;
        ultimateHuntCoroutine = null;
        ultimateHuntOpenEffect = null;
        highEnergyArmorOpen = false;
        highEnergyArmorTime = 0f;
        highEnergyDamagePercent = 0f;
        highEnergyHpPercent = 0f;
    }

    /// <summary>
    /// Clears most passive state and subscribes all handlers. Each AddListener here has a matching
    /// RemoveListener in OnDisable with the same message name, type arguments and handler.
    /// </summary>
    void OnEnable()
    {
        passiveDamageBreaks.reset();
        passiveDebuffFrost.reset();
        isPassiveSpiderOpen = false;
        isPassiveBloodFrenzy = false;
        curBloodFrenzyNum = 0;
        maxBloodFrenzyNum = 0;
        bloodFrenzyCritical = 0.0f;
        bloodFrenzyPower = 0.0f;
        bloodFrenzyKillEffect = string.Empty;
        bloodFrenzyEffect = string.Empty;

        GMessenger<int, float, float, float, string, string, EObjectTags>.AddListener("PassiveHPUp", OnTickPassiveHPUp);
        GMessenger<int, Vector3, bool, float, EObjectTags>.AddListener("PassiveWeapon", OnTickPassiveWeapon);
        GMessenger<string, int, bool, int, int, EObjectTags>.AddListener("PassiveBullet", OnTickPassiveBullet);
        GMessenger<bool, float, float, Transform, Transform, IGBuff>.AddListener("DamageBlock", DamageBlockOpen);
        GMessenger<bool, bool, int, bool, int>.AddListener("PassiveDamageBreaksOpen", PassiveDamageBreaksOpen);
        GMessenger<MSSkill, string>.AddListener("PassiveSpider", PassiveSpiderOpen);
        GMessenger<int, float, float, string, string, IGBaseicState>.AddListener("BloodFrenzy", PassiveBloodFrenzyOpen);
        GMessenger<int, int, float, string>.AddListener("UltimateHunt", UltimateHuntOpen);
        GMessenger<float, float, float, IGBaseicState>.AddListener("HighEnergyArmor", HighEnergyArmorOpen);
        GMessenger<int, float, int, IGBaseicState>.AddListener("DebuffFrost", PassiveDebuffFrostOpen);

        isUltimateHuntOpen = false;
        originalMoveSpeed = 0.0f;
        ultimateHuntCoroutine = null;
        ultimateHuntOpenEffect = null;
        highEnergyArmorOpen = false;
        highEnergyArmorTime = 0f;
        highEnergyDamagePercent = 0f;
        highEnergyHpPercent = 0f;
    }

	/// <summary>
	/// Stops both alarms, clears damage reduction, frost and spider state, and removes every
	/// listener added in OnEnable. UltimateHuntClose(false) then restores weapon and speed without
	/// playing the end effect.
	/// </summary>
	void OnDisable()
	{
		_tickHealAlarm.Stop = true;
		_tickWeaponAlarm.Stop = true;
        passiveDamageBreaks.reset();
        passiveDebuffFrost.reset();
        isPassiveSpiderOpen = false;

        GMessenger<int, float, float, float, string, string, EObjectTags>.RemoveListener("PassiveHPUp", OnTickPassiveHPUp);
        GMessenger<int, Vector3, bool, float, EObjectTags>.RemoveListener("PassiveWeapon", OnTickPassiveWeapon);
        GMessenger<string, int, bool, int, int, EObjectTags>.RemoveListener("PassiveBullet", OnTickPassiveBullet);
        GMessenger<bool, float, float, Transform, Transform, IGBuff>.RemoveListener("DamageBlock", DamageBlockOpen);
        GMessenger<bool, bool, int, bool, int>.RemoveListener("PassiveDamageBreaksOpen", PassiveDamageBreaksOpen);
        GMessenger<MSSkill, string>.RemoveListener("PassiveSpider", PassiveSpiderOpen);
        GMessenger<int, float, float, string, string, IGBaseicState>.RemoveListener("BloodFrenzy", PassiveBloodFrenzyOpen);
        GMessenger<int, int, float, string>.RemoveListener("UltimateHunt", UltimateHuntOpen);
        GMessenger<float, float, float, IGBaseicState>.RemoveListener("HighEnergyArmor", HighEnergyArmorOpen);
        GMessenger<int, float, int, IGBaseicState>.RemoveListener("DebuffFrost", PassiveDebuffFrostOpen);

        // 关闭子弹
        GMessenger.Broadcast("PassiveBulletClose");

        UltimateHuntClose(false);
    }

	void OnDestroy()
	{
        // Despawns the persistent blood frenzy effect through its GObjectDespawner, when it has
        // one.
        if (bloodFrenzyEffectObject != null && bloodFrenzyEffectObject.GetComponent<GObjectDespawner>() != null)
        {
            bloodFrenzyEffectObject.GetComponent<GObjectDespawner>().Despawn();
        }
    }

	void Update()
	{
		// Alarms are polled with Time.time each frame, so their intervals follow scaled game time.
		_tickHealAlarm.Update( Time.time );
		_tickWeaponAlarm.Update( Time.time );
    }
    
    void DamageBlockOpen(bool isCustom, float hpPercent, float time, Transform ordinaryEffect, Transform specialEffect, IGBuff buffTarget)
    {
        // Ignores broadcasts aimed at another unit. The block component is added to this object on
        // demand.
        if (this._actionOwner != buffTarget)
        {
            return;
        }
        var block = GComponentUtil.AddComponentIfNotContain<ActionDamageBlock>(gameObject);
        var data = _msGameObject.GameObjectData;
        if (data == null)
        {
            return;
        }
        // With isCustom, hpPercent is used as an absolute block amount. Otherwise it is a percent
        // of MaxHP, e.g. 1000 MaxHP and 20 give a 200-point block.
        if (isCustom)
        {
            block.Buff(hpPercent, time, ordinaryEffect, specialEffect);
        }
        else
        {
            block.Buff(data.MaxHP * hpPercent / 100.0f, time, ordinaryEffect, specialEffect);
        }
    }

	void OnTickPassiveHPUp(int val, float doubleVal, float doubleRatio, float time, string ordinaryEffect, string doubleEffect, EObjectTags tag)
	{
		// Messages for units that EnableAllBuff rejects are dropped. A new message overwrites the
		// previous heal settings and calls Start again with the new interval.
		if( EnableAllBuff(tag) == false )
			return;

		_tickHealUp = val;
		_tickHealDouble = doubleVal;
		_tickHealDoubleRatio = doubleRatio;
        _tickHealUpOrdinaryEffect = ordinaryEffect;
		_tickHealUpDoubleEffect = doubleEffect;
		
		_tickHealAlarm.Start( time, Time.time );
	}
	
	void OnTickHPUp()
	{
		MSGameObjectData gameObjectData = _msGameObject.GameObjectData;
		if (gameObjectData == null)
        {
            return;
        }
		// Example: 200 HP of 1000 gives 0.2. With a ratio of 0.3, a heal of 50 and a multiplier of
		// 1.5, HpUp receives (int)75.0 = 75 and the double effect plays.
		float radio = (float)gameObjectData.HP/(float)gameObjectData.MaxHP;
		if( radio < _tickHealDoubleRatio ) // 当血量少于一定比例时，增加治疗量，同时把特效改为高级特效
		{
            _actionOwner.HpUp = (int)(_tickHealUp * _tickHealDouble);
			if( string.IsNullOrEmpty(_tickHealUpDoubleEffect) == false )
			{
				ShowBuffEffect(_tickHealUpDoubleEffect);
			}

		}
		else
		{
            _actionOwner.HpUp = _tickHealUp;
            if (string.IsNullOrEmpty(_tickHealUpOrdinaryEffect) == false)
			{
                ShowBuffEffect(_tickHealUpOrdinaryEffect);
			}
		}
	}

	void OnTickPassiveWeapon(int weaponIndex, Vector3 offsetPos, bool isParachute, float time, EObjectTags tag)
	{
        // Index 0 is treated as no item, so the alarm is left as it was.
        if (weaponIndex == 0)
        {
            return;
        }

		if( EnableAllBuff(tag) == false )
			return;

		_tickWeaponIndex = weaponIndex;
		_tickWeaponOffsetPos = offsetPos;
		_tickWeaponIsParachute = isParachute;
		
		_tickWeaponAlarm.Start( time, Time.time );
	}
	
	void OnTickWeapon()
	{
		// Each tick drops the item at the current position plus the stored offset. It does this by
		// calling the Lua function with the index, the sector ID, the parachute flag and the
		// parent object.
		Vector3 pos = this.transform.position + _tickWeaponOffsetPos;
		LuaScriptMgr.Instance.CallLuaFunction("StageLoadManager.addParachuteDropItem", new object[]{ _tickWeaponIndex , pos , _msGameObject.CurSectorID , _tickWeaponIsParachute , transform.parent.gameObject });
		}
	
	void OnTickPassiveBullet(string _bulletName, int _bulletNum, bool _isSearchTarget, int _minFireRandom, int _maxFireRandom, EObjectTags tag)
	{
		// Empty names or a zero count are ignored. Otherwise the settings are forwarded as
		// PassiveBulletOpen without the tag.
		if( string.IsNullOrEmpty( _bulletName ) || _bulletNum == 0 )
			return;

		GMessenger<string, int, bool, int, int>.Broadcast("PassiveBulletOpen", _bulletName, _bulletNum, _isSearchTarget, _minFireRandom, _maxFireRandom);
	}

    private void PassiveDamageBreaksOpen(bool _isJudgeMaxValue, bool _isJudgePercent, int _judgeValue, bool _isChagePercent, int _chageValue) 
    {
        // Marks the reduction active; it stays on until reset runs in Awake, OnEnable or
        // OnDisable.
        passiveDamageBreaks.IsOpen = true ;
        passiveDamageBreaks.IsJudgeMaxValue = _isJudgeMaxValue;            
        passiveDamageBreaks.IsJudgePercent = _isJudgePercent;            
        passiveDamageBreaks.JudgeValue = _judgeValue ;                
        passiveDamageBreaks.IsChagePercent = _isChagePercent ;            
        passiveDamageBreaks.ChageValue = _chageValue ;
    }

    /// <summary>
    /// Returns 0 while closed or when damage is below the threshold; otherwise it returns the
    /// reduction negated. The threshold is JudgeValue itself, or that percent of current or maximum
    /// HP. Example: curHp 400 and JudgeValue 25 give 100, so damage 150 passes; a 20 percent change
    /// then returns -(150*20/100) = -30, and a fixed change returns -ChageValue. Integer division
    /// truncates, e.g. 25 percent of 399 is 99.
    /// </summary>
    public int GetPassiveDamageBreaksValue(int maxHp, int curHp, int damage)
    {
        if (!passiveDamageBreaks.IsOpen)
        {
            return 0;
        }

        int _judgeValue = passiveDamageBreaks.JudgeValue;
        if (passiveDamageBreaks.IsJudgePercent)
        {
            if (!passiveDamageBreaks.IsJudgeMaxValue)
            {
                _judgeValue = curHp * passiveDamageBreaks.JudgeValue / 100;
            }
            else
            {
                _judgeValue = maxHp * passiveDamageBreaks.JudgeValue / 100;
            }
        }
        if (damage < _judgeValue)
        {
            return 0;
        }
        if (!passiveDamageBreaks.IsChagePercent)
        {
            return -passiveDamageBreaks.ChageValue;
        }
        return -(damage * passiveDamageBreaks.ChageValue / 100);
    }

    private void PassiveSpiderOpen(MSSkill info, string bulletName)
    {
        if (info == null)
        {
            return;
        }
        // The bullet is spawned once per enable, because the flag is cleared in OnEnable and
        // OnDisable.
        if (isPassiveSpiderOpen == true)
        {
            return;
        }
        isPassiveSpiderOpen = true;
        
        // The bullet asset is downloaded asynchronously, then generated from the skill and placed
        // at this unit's current position.
        StartCoroutine(AssetManager.Instance.Down("Bullets/" + bulletName, delegate(object u) 
        {
            var _go = info.GenerateSkillBullet(bulletName);
            if (_go != null)
            {
                GPositionSetter.SetPosition(_go, info, transform.position, Quaternion.identity);
            }
        }, null));
    }

    private void PassiveBloodFrenzyOpen(int _maxBloodFrenzyNum, float _bloodFrenzyCritical, float _bloodFrenzyPower, string _bloodFrenzyKillEffect, string _bloodFrenzyEffect, IGBaseicState baseicState)
    {
        if (baseicState == null || _msGameObject == null || _msGameObject.GameObjectData == null)
        {
            return;
        }
        // Reference check: only the unit whose own data object was broadcast takes the buff.
        if (baseicState != _msGameObject.GameObjectData)
        {
            return;
        }
        isPassiveBloodFrenzy = true;
        maxBloodFrenzyNum = _maxBloodFrenzyNum;
        bloodFrenzyCritical = _bloodFrenzyCritical;
        bloodFrenzyPower = _bloodFrenzyPower;
        bloodFrenzyKillEffect = _bloodFrenzyKillEffect;
        bloodFrenzyEffect = _bloodFrenzyEffect;

        // With current stacks below the new maximum, this despawns any leftover full-stack effect.
        OpenPassiveBloodFrenzyEffect();
    }

    /// <summary>
    /// Called per kill. Adds a stack capped at maxBloodFrenzyNum and sets the power and critical
    /// bonuses to stacks times the per-stack values, e.g. 3 stacks at 0.05 gives 0.15. The kill
    /// effect spawns at _gameObject's position.
    /// </summary>
    public void PassiveBloodFrenzyChage(MSGameObject _gameObject)
    {
        if (isPassiveBloodFrenzy == false)
        {
            return;
        }
        curBloodFrenzyNum++;
        if (curBloodFrenzyNum > maxBloodFrenzyNum)
        {
            curBloodFrenzyNum = maxBloodFrenzyNum;
        }
        _msGameObject.GameObjectData.PowerNumUp = curBloodFrenzyNum * bloodFrenzyPower;
        _msGameObject.GameObjectData.CriticalUp = curBloodFrenzyNum * bloodFrenzyCritical;

        //击杀掉落层数
        StartCoroutine(AssetManager.Instance.Down("Effects/" + bloodFrenzyKillEffect, delegate(object u) 
        {
            var effectTrans = MSObjectGenerator.Instance.GenerateEffect(bloodFrenzyKillEffect);
            if (effectTrans != null)
            {
                GPositionSetter.SetPosition(effectTrans, this, _gameObject.transform.position, Quaternion.identity);
                Resource.UnloadAsset("Effects/" + bloodFrenzyKillEffect, false);
            }
        }, null));
        //满层特效
        if (curBloodFrenzyNum >= maxBloodFrenzyNum)
        {
            // Runs on every kill at the cap, but OpenPassiveBloodFrenzyEffect returns early while
            // the effect object is still active, so a second copy is not spawned.
            OpenPassiveBloodFrenzyEffect();
        }
    }

    public void OpenPassiveBloodFrenzyEffect()
    {
        if (isPassiveBloodFrenzy == false)
        {
            return;
        }
        // Below the cap the persistent effect is despawned. At the cap it is spawned unless it is
        // already active, has no name, or this object is inactive, since StartCoroutine cannot run
        // on an inactive object.
        if (curBloodFrenzyNum < maxBloodFrenzyNum)
        {
            if (bloodFrenzyEffectObject != null && bloodFrenzyEffectObject.GetComponent<GObjectDespawner>() != null)
            {
                bloodFrenzyEffectObject.GetComponent<GObjectDespawner>().Despawn();
            }
            return;
        }
        if (bloodFrenzyEffectObject != null && bloodFrenzyEffectObject.activeSelf == true)
        {
            return;
        }
		if (string.IsNullOrEmpty(bloodFrenzyEffect) == true)
        {
            return;
        }
        // 物体不活动，需要先激活物体
        if (gameObject.activeInHierarchy == false)
        {
            return;
        }

        StartCoroutine(AssetManager.Instance.Down("Effects/" + bloodFrenzyEffect, delegate(object u) 
        {
            bloodFrenzyEffectObject = MSObjectGenerator.Instance.GenerateEffect(bloodFrenzyEffect);
            if (bloodFrenzyEffectObject != null)
            {
                //特效初始化
                bloodFrenzyEffectObject.transform.parent = _skillEffectParentTrans;
                // Placed under _skillEffectParentTrans with zero offset and unit scale.
                bloodFrenzyEffectObject.transform.localPosition = Vector3.zero;
                bloodFrenzyEffectObject.transform.localScale = Vector3.one;
                Resource.UnloadAsset("Effects/" + bloodFrenzyEffect, false);
            }
        }, null));

    }

    ///猎人本能
    private void UltimateHuntOpen(int _weaponIndex, int _moveSpeedAdd, float time, string closeEffectName)
    {
        SlugController slugController = _msGameObject.Controller as SlugController;
        if (slugController == null)
        {
            return;
        }

        // The base speed is captured only on the first open, so a repeated open does not take an
        // already boosted speed as the base.
        if (originalMoveSpeed == 0.0f)
        {
            originalMoveSpeed = slugController.SlugData.MoveSpeed;
        }
        
        // 没开启状态才加速度
        if (!isUltimateHuntOpen)
        {
            // Only the first open adds speed. A repeat while active keeps the current speed and
            // cancels the old timer, so the duration restarts from this call.
            slugController.SlugData.MoveSpeed = originalMoveSpeed + _moveSpeedAdd;
        }
        else if (ultimateHuntCoroutine != null)
        {
            StopCoroutine(ultimateHuntCoroutine);
        }
        
        // The hunt weapon is loaded for (int)time seconds, e.g. 7.9 passes 7. Queued commands are
        // then cleared and the unit is forced to Stand.
        slugController.ChangeWeapon(_weaponIndex, (int)time);
        slugController.Owner.ClearCommands();
        slugController.Owner.DoAction(StateType.Stand, null);
        slugController.IsMeleeWeapon = true; // 进入就是近战武器
        
        isUltimateHuntOpen = true;
        // closeEffectName is stored here and shown only when the timer ends the mode.
        ultimateHuntOpenEffect = closeEffectName;
        ultimateHuntCoroutine = null;
        ultimateHuntCoroutine = StartCoroutine(UltimateHuntCloseIEnumerator(time));
    }
    
    IEnumerator UltimateHuntCloseIEnumerator(float time)
    {
        yield return new WaitForSeconds(time);
        
        // Cleared first so that UltimateHuntClose does not stop the coroutine that is calling it.
        ultimateHuntCoroutine = null;
        UltimateHuntClose(true);
    }
    
    void UltimateHuntClose(bool isShowEffect)
    {
        // Returns when the mode is not active, so a call from OnDisable when hunting never started
        // changes nothing.
        if (!isUltimateHuntOpen)
        {
            return;
        }
        
        isUltimateHuntOpen = false;
        SlugController slugController = _msGameObject.Controller as SlugController;
        if (slugController == null)
        {
            return;
        }
        // 由于换武器并不是改 currentWeapon 的，一般都是loadWeapon，导致 weapon 的reset是设置 currentWeapon 的，所以需要手动还原下

        slugController.restoreDefineWeapon();
        slugController.IsMeleeWeapon = false; // 结束还原
        slugController.Owner.ClearCommands();
        slugController.Owner.DoAction(StateType.Stand, null);
        
        // Speed is restored only if one was captured. The capture is then reset, so the next open
        // reads the speed afresh.
        if (originalMoveSpeed != 0.0f)
        {
            slugController.SlugData.MoveSpeed = originalMoveSpeed;
        }
        originalMoveSpeed = 0.0f;
        if (ultimateHuntCoroutine != null)
        {
            StopCoroutine(ultimateHuntCoroutine);
        }
        ultimateHuntCoroutine = null;
        
        // The effect plays only when the timer ended the mode, not on disable.
        if (isShowEffect && !string.IsNullOrEmpty(ultimateHuntOpenEffect))
        {
            ShowBuffEffect(ultimateHuntOpenEffect);
        }
    }
    ///高能装甲
    private void HighEnergyArmorOpen(float _time, float _damagePercent, float _hpPercent, IGBaseicState _baseicState)
    {
        if (_baseicState == null || _msGameObject == null || _msGameObject.GameObjectData == null)
        {
            return;
        }
        if (_baseicState != _msGameObject.GameObjectData)
        {
            return;
        }

        // Settings persist until Awake or OnEnable clear them, and opening also switches the unit
        // to melee.
        highEnergyArmorOpen = true;
        highEnergyArmorTime = _time;
        highEnergyDamagePercent = _damagePercent;
        highEnergyHpPercent = _hpPercent;

		SlugController slugController = _msGameObject.Controller as SlugController;
        if (slugController != null)
        {
            slugController.IsMeleeWeapon = true; // 开启就是近战武器
        }
    }

    /// <summary>
    /// Only knife attacks feed the armour. The block's current max, with negatives treated as 0,
    /// grows by damage times highEnergyDamagePercent, is capped at MaxHP times highEnergyHpPercent,
    /// and is broadcast with the duration. Example: block 50 plus damage 200 at 0.5 gives 150;
    /// MaxHP 1000 at 0.2 caps at 200, so 150 is sent.
    /// </summary>
    public void HighEnergyArmorCalculate(EWeaponAttackTypes weaponType, float _damage)
    {
        if (weaponType != EWeaponAttackTypes.Knife || highEnergyArmorOpen == false)
        {
            return;
        }

        var block = GComponentUtil.AddComponentIfNotContain<ActionDamageBlock>(gameObject);
        var data = _msGameObject.GameObjectData;
        if (data == null)
        {
            return;
        }
        float tempMaxHpCur = block.maxHp() < 0 ? 0 : block.maxHp();
        tempMaxHpCur += _damage * highEnergyDamagePercent;
        float tempMaxHpTotal = data.MaxHP * highEnergyHpPercent;
        if (tempMaxHpCur > tempMaxHpTotal)
        {
            tempMaxHpCur = tempMaxHpTotal;
        }
        GMessenger<float, float>.Broadcast("OnCustomDamageBlock", tempMaxHpCur, highEnergyArmorTime);
    }

    ///冰冻DEBUFF
	private void PassiveDebuffFrostOpen(int _maxFrostNum, float _time, int _damage, IGBaseicState _baseicState)
    {
        if (_baseicState == null || _msGameObject == null || _msGameObject.GameObjectData == null)
        {
            return;
        }
        if (_baseicState != _msGameObject.GameObjectData)
        {
            return;
        }

        // Only stores the settings; this class does not apply frost itself, and callers read them
        // through getDebuffFrost.
        passiveDebuffFrost.IsOpen = true;
        passiveDebuffFrost.maxFrostNum = _maxFrostNum;
        passiveDebuffFrost.time = _time;
        passiveDebuffFrost.damage = _damage;
    }

    private void ShowBuffEffect(string name)
    {
        // 物体不活动，需要先激活物体
        if (gameObject.activeInHierarchy == false)
        {
            return;
        }
        // 异步加载特效
        StartCoroutine(AssetManager.Instance.Down("Effects/" + name, delegate (object u)
        {
            // The asset is unloaded after generation. Only the effect's position is reset; its
            // scale is kept.
            GameObject t = MSObjectGenerator.Instance.GenerateEffect(name);
            if (t != null)
            {
                t.transform.parent = _skillEffectParentTrans;
                t.transform.localPosition = Vector3.zero;
                Resource.UnloadAsset("Effects/" + name, false);
            }
        },
        null));
	}

    /// <summary>
    /// Accepts a broadcast when this component is enabled, has data, and the unit is a hero or the
    /// message tag matches _msGameObject.tag.
    /// </summary>
    bool EnableAllBuff(EObjectTags tag)
    {
        if (this.enabled == true && _msGameObject != null && _msGameObject.GameObjectData != null)
        {
            EObjectTags objTag = _msGameObject.GameObjectData.ObjectTag;
            // GameObjectData is read only after the null checks.
            if (objTag.HasValue(EObjectTags.Hero) ||
				_msGameObject != null && tag.HasValue(_msGameObject.tag))
            {
                return true;
            }
        }
        // Checked after the other tests, so in PVP even a disabled component, or one without data,
        // accepts every broadcast.
        if( InstanceManager.GetInstance.GameState == GameStateType.GamePVP )
        {
            return true;
        }
        return false;
    }
}
