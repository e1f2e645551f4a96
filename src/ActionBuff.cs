/*
 * Applies timed and untimed stat buffs to the IGBuff owner found by ActionComponent. All input
 * arrives as GMessenger broadcasts, which are registered in OnEnable and removed in OnDisable.
 * Targeted handlers act only when the broadcast's IGBuff is this owner, while the "All" handlers
 * ask EnableAllBuff whether this object's tags match. Most timed buffs set a stat on the owner and
 * start a coroutine that restores the neutral value after the duration. A repeat alarm, advanced
 * in Update, drives the heal-over-time, and DeleteAllBuff resets everything when the component is
 * disabled.
 */
using UnityEngine;
using System.Collections;

public class ActionBuff : ActionComponent<IGBuff>
{
    /// <summary>
    /// While this is positive, a new heal-over-time is rejected; OnStopTickHPUp sets it back to 0.
    /// </summary>
    private int _tickHPUp = 0;	//틱으로 깎을때의 Hp
    private string _tickHPUpEffectName;	//틱으로 깎을때의 이팩트
    /// <summary>
    /// Repeat alarm stepped from Update with Time.time. Its GoalEvent calls OnTickHPUp, and it
    /// stays stopped until OnTickAllHPUp starts it.
    /// </summary>
    private GAlarm _tickHealAlarm = new GAlarm();
    [SerializeField]
    private Transform _skillEffectParentTrans;
    [SerializeField]
    private bool _enableTimeZero;
    /// <summary>
    /// True only while EraseAllDebuff is waiting out its duration; exposed through Anti.
    /// </summary>
    bool _anti = false;
    public bool Anti {
        get { return _anti; }
    }
    void OnEnable()
    {
        // Configured stopped so no heal ticks fire until a heal-over-time buff starts the alarm.
        _tickHealAlarm.Stop = true;
        _tickHealAlarm.Mode = GAlarm.EMode.Repeat;
        _tickHealAlarm.GoalEvent = OnTickHPUp;

        _anti = false;

        GMessenger<int, float, string, EObjectTags>.AddListener("OnAllPowerUp", OnAllPowerUp);
        GMessenger<int, float, string, EObjectTags>.AddListener("OnAllDefenceUp", OnAllDefenceUp);
        GMessenger<int, string, EObjectTags>.AddListener("OnSlugHPUp", OnAllHPUp);
        GMessenger<bool, int, float, string, EObjectTags, IGBaseicState>.AddListener("TickAllHPUp", OnTickAllHPUp);
		
		GMessenger<int, string, IGBuff>.AddListener("HPUp", OnHPUp);
		GMessenger<int, float, string, IGBuff>.AddListener("OnPowerUp", OnPowerUp);
        GMessenger<int, float, string, IGBuff>.AddListener("CriticalUp", OnCriticalUp);
        GMessenger<int, string, IGBuff>.AddListener("CriticalUpWithOutTime", OnCriticalUpWithOutTime);
        GMessenger.AddListener("CriticalBack", OnCriticalBack);
		GMessenger<int, float, string, IGBuff>.AddListener("OnDefenceUp", OnDefenceUp);
		GMessenger<float, IGBuff>.AddListener("OnTimeZero", OnTimeZero);
		GMessenger<float, int, int, string, IGBuff>.AddListener("MicroWave", OnMicroWave);
		GMessenger<float, EObjectTags>.AddListener("AllTimeZero", OnAllTimeZero);
		GMessenger<float>.AddListener("AntiDebuff", OnAntiDebuff);
        GMessenger<int, float, string, EObjectTags>.AddListener("AliveModePowerUp", AliveModePowerUp);
        GMessenger<float, string, EObjectTags>.AddListener("Immune", OnImmune);
    }
	
	void OnDisable()
    {
       // Resets every buff on the owner and stops the heal alarm before the listeners are removed.
       DeleteAllBuff();

        GMessenger<int, float, string, EObjectTags>.RemoveListener("OnAllPowerUp", OnAllPowerUp);
        GMessenger<int, float, string, EObjectTags>.RemoveListener("OnAllDefenceUp", OnAllDefenceUp);
        GMessenger<int, string, EObjectTags>.RemoveListener("OnSlugHPUp", OnAllHPUp);
        GMessenger<bool, int, float, string, EObjectTags, IGBaseicState>.RemoveListener("TickAllHPUp", OnTickAllHPUp);
        GMessenger<int, string, IGBuff>.RemoveListener("HPUp", OnHPUp);
        GMessenger<int, float, string, IGBuff>.RemoveListener("OnPowerUp", OnPowerUp);
        GMessenger<int, float, string, IGBuff>.RemoveListener("CriticalUp", OnCriticalUp);
        GMessenger<int, float, string, IGBuff>.RemoveListener("OnDefenceUp", OnDefenceUp);
        GMessenger<float, IGBuff>.RemoveListener("OnTimeZero", OnTimeZero);
        GMessenger<float, int, int, string, IGBuff>.RemoveListener("MicroWave", OnMicroWave);
        GMessenger<float, EObjectTags>.RemoveListener("AllTimeZero", OnAllTimeZero);
        GMessenger<float>.RemoveListener("AntiDebuff", OnAntiDebuff);
        GMessenger<int, float, string, EObjectTags>.RemoveListener("AliveModePowerUp", AliveModePowerUp);
        GMessenger<float, string, EObjectTags>.RemoveListener("Immune", OnImmune);
        GMessenger<int, string, IGBuff>.RemoveListener("CriticalUpWithOutTime", OnCriticalUpWithOutTime);
        GMessenger.RemoveListener("CriticalBack", OnCriticalBack);
    }

    void Update()
    {

        
        // Advancing the alarm with the game clock is what makes OnTickHPUp repeat; without this
        // call a started heal-over-time would apply only its first amount.
        _tickHealAlarm.Update(Time.time);
    }
	
	void OnHPUp(int val, string effectName, IGBuff buffTarget)
    {
        // There is no duration and no check on the current value, so each matching broadcast sets
        // HpUp again.
        if(_actionOwner == buffTarget)
        {
            _actionOwner.HpUp = val;
            ShowBuffEffect(effectName);
        }
    }
	
	void OnPowerUp(int val, float time, string effectName, IGBuff buffTarget)
	{
		// The PowerUp <= 0 check ignores a second power-up while one is active, so its duration is
		// neither extended nor restarted; OnStopPowerUp later resets it to 0.
		if(_actionOwner == buffTarget && _actionOwner.PowerUp <= 0)
		{
            _actionOwner.PowerUp = val;
            StartCoroutine(OnStopPowerUp(time));
            ShowBuffEffect(effectName);
        }
	}
	
	void OnCriticalUp(int val, float time, string effectName, IGBuff buffTarget)
	{
		if(_actionOwner == buffTarget && _actionOwner.CriticalUp <= 0)
        {
            _actionOwner.CriticalUp = val;
            StartCoroutine(OnStopCriticalUp(time));
            ShowBuffEffect(effectName);
        }
	}

    /// <summary>
    /// Like OnCriticalUp but with no expiry coroutine; the value stays until OnCriticalBack or
    /// DeleteAllBuff sets it to 0.
    /// </summary>
    void OnCriticalUpWithOutTime(int val, string effectName, IGBuff buffTarget)
    {
        if (_actionOwner == buffTarget && _actionOwner.CriticalUp <= 0)
        {
            _actionOwner.CriticalUp = val;
            ShowBuffEffect(effectName);
        }
    }

    /// <summary>
    /// Takes no target, so every listening ActionBuff clears its owner's CriticalUp, whichever
    /// handler set it.
    /// </summary>
    void OnCriticalBack()
    {
        _actionOwner.CriticalUp = 0;
    }

	void OnDefenceUp(int val, float time, string effectName, IGBuff buffTarget)
    {
        if(_actionOwner == buffTarget && _actionOwner.DefenceUp <= 0)
        {
            _actionOwner.DefenceUp = val;
            StartCoroutine(OnStopDefenceUp(time));
            ShowBuffEffect(effectName);
        }
    }
	
	/// <summary>
	/// Same rule as OnPowerUp, but recipients are chosen by EnableAllBuff from the tag instead of
	/// by owner identity.
	/// </summary>
	void OnAllPowerUp(int val, float time, string effectName, EObjectTags tag)
	{
		if(EnableAllBuff(tag) && _actionOwner.PowerUp <= 0)
        {
            _actionOwner.PowerUp = val;
            StartCoroutine(OnStopPowerUp(time));
            ShowBuffEffect(effectName);
        }
	}

	void OnAllDefenceUp(int val, float time, string effectName, EObjectTags tag)
	{
        if(EnableAllBuff(tag) && _actionOwner.DefenceUp <= 0)
        {
            _actionOwner.DefenceUp = val;
            StartCoroutine(OnStopDefenceUp(time));
            ShowBuffEffect(effectName);
        }
	}

	void OnAllHPUp(int val, string effectName, EObjectTags tag)
	{
        if (EnableAllBuff(tag))
        {
            _actionOwner.HpUp = val;
            ShowBuffEffect(effectName);
        }
	}

    void OnTickAllHPUp(bool isAll, int val, float time, string effectName, EObjectTags tag, IGBaseicState baseicState)
    {
        // With isAll false, only the object whose GameObjectData is baseicState continues; with
        // isAll true, every object passing EnableAllBuff does.
        if(isAll == false && baseicState != _msGameObject.GameObjectData)
        {
            return;
        }

        // The first amount is applied at once. The alarm then repeats it every 0.5 seconds until
        // OnStopTickHPUp zeroes _tickHPUp and stops the alarm after time seconds.
        if (EnableAllBuff(tag) && _tickHPUp <= 0)
        {
            _tickHPUp = val;
            _tickHPUpEffectName = effectName;
            OnTickHPUp();
            ShowBuffEffect(_tickHPUpEffectName);
            _tickHealAlarm.Start(0.5f, Time.time);
            StartCoroutine(OnStopTickHPUp(time));
        }
    }
	
	void OnTickHPUp()
	{
        _actionOwner.HpUp = _tickHPUp;
	}

	void OnAntiDebuff(float _duration)
	{
        StartCoroutine(EraseAllDebuff(_duration));
	}

    void AliveModePowerUp(int val, float time, string effectName, EObjectTags tag)
    {
        // AliveModePowerUp uses 1 as its neutral value. An active boost above 1 is cleared and its
        // named expiry coroutine stopped, so the second block restarts the timer with the new
        // value instead of ignoring the broadcast.
        if (EnableAllBuff(tag) && _actionOwner.AliveModePowerUp > 1)
        {
            _actionOwner.AliveModePowerUp = 0;
            StopCoroutine("OnStopAliveModePowerUp");
        }

        if (EnableAllBuff(tag) && _actionOwner.AliveModePowerUp <= 1)
        {
            _actionOwner.AliveModePowerUp = val;
            // Started by name so the StopCoroutine call above can find and cancel it.
            StartCoroutine("OnStopAliveModePowerUp", time);
        }
    }

    /// <summary>
    /// Stops and blocks debuffs on the ActionDebuff found from this object, raising _anti for
    /// _duration seconds. It then re-initialises that ActionDebuff so it takes debuffs again.
    /// </summary>
    IEnumerator EraseAllDebuff(float _duration)
    {
        _anti = true;

        ActionDebuff debuff = MSUtil.FindComponentInChildren_Parent<ActionDebuff>(_msGameObject.gameObject);
        if (debuff != null)
        {
            debuff.AllStop();
            debuff.Anti();
        }
        yield return new WaitForSeconds(_duration);

        _anti = false;
        if (debuff != null)
        {
            debuff.Initialize();
        }
    }

    void DeleteAllBuff()
    {
        if(_actionOwner != null)
        {
            // Restores neutral values: 1 for AliveModePowerUp, and 0 or false for the rest.
            _actionOwner.AliveModePowerUp = 1;
            _actionOwner.Immune = false;
            _actionOwner.PowerUp = 0;
            _actionOwner.DefenceUp = 0;
            _actionOwner.CriticalUp = 0;
        }
        _tickHPUp = 0;
        _tickHealAlarm.Stop = true;

        // EndBuff carries false here, unlike the true sent when OnStopImmune or
        // OnStopAliveModePowerUp expires normally.
        GMessenger<bool, int>.Broadcast("EndBuff", false, (int)ESkillSlotMessage.AliveMode);
        GMessenger<bool, int>.Broadcast("EndBuff", false, (int)ESkillSlotMessage.Immune);
    }

    void OnImmune(float time, string effectName, EObjectTags tag)
    {
		// A repeat Immune refreshes rather than stacks. Both named coroutines are stopped, then
		// immunity and EraseAllDebuff restart together for the new time.
		if (EnableAllBuff (tag) && _actionOwner.Immune) {
			_actionOwner.Immune = false;
			StopCoroutine("OnStopImmune");
			StopCoroutine("EraseAllDebuff");
		}
        if (EnableAllBuff(tag) && _actionOwner.Immune == false)
        {
            _actionOwner.Immune = true;
            StartCoroutine("OnStopImmune", time);
            StartCoroutine("EraseAllDebuff", time);
        }
    }

    IEnumerator OnStopPowerUp(float time)
    {
        yield return new WaitForSeconds(time);
		_actionOwner.PowerUp = 0;
    }

    IEnumerator OnStopCriticalUp(float time)
    {
        yield return new WaitForSeconds(time);
		_actionOwner.CriticalUp = 0;
    }
	
	IEnumerator OnStopDefenceUp(float time)
    {
        yield return new WaitForSeconds(time);
        _actionOwner.DefenceUp = 0;
    }
	
	IEnumerator OnStopTickHPUp(float time)
    {
        yield return new WaitForSeconds(time);
        _tickHPUp = 0;
        _tickHealAlarm.Stop = true;
    }

    IEnumerator OnStopImmune(float time)
    {
        yield return new WaitForSeconds(time);
        _actionOwner.Immune = false;
        GMessenger<bool, int>.Broadcast("EndBuff", true, (int)ESkillSlotMessage.Immune);
    }

	void OnTimeZero(float time, IGBuff buffTarget)
	{
        if (_enableTimeZero && _actionOwner == buffTarget)
        {
            // ActionTimeZero is added on first use and reused afterwards.
            ActionTimeZero timeZero = GComponentUtil.AddComponentIfNotContain<ActionTimeZero>(gameObject);
            timeZero.Buff(time);
        }
	}
	
	void OnAllTimeZero(float time, EObjectTags tag)
	{
        if (EnableAllBuff(tag) && _enableTimeZero)
        {
            ActionTimeZero timeZero = GComponentUtil.AddComponentIfNotContain<ActionTimeZero>(gameObject);
            timeZero.Buff(time);
        }
	}

	void OnMicroWave(float time, int defencePercent, int hpUpPercent, string effectName, IGBuff buffTarget)
	{
		if(_enableTimeZero && _actionOwner == buffTarget )
		{
			// Unlike the time-zero handlers, this never adds ActionMicrowave; without one on this
			// object the buff is dropped.
			ActionMicrowave microwave = GetComponent<ActionMicrowave>();
			if(microwave != null)
                microwave.Buff(time, defencePercent, hpUpPercent, effectName, this);
		}
	}

    IEnumerator OnStopAliveModePowerUp(float time)
    {
        yield return new WaitForSeconds(time);
        _actionOwner.AliveModePowerUp = 1f;
        GMessenger<bool, int>.Broadcast("EndBuff", true, (int)ESkillSlotMessage.AliveMode);
    }
	
	public void ShowBuffEffect(string name)
	{
        //방치모드일때 이펙트 생성 방지
	    if(!gameObject.activeInHierarchy)
	        return;

        if (string.IsNullOrEmpty(name))
            return;

        // The effect asset is fetched first. The callback then spawns the effect under
        // _skillEffectParentTrans at local zero, lets GPositionSetter place it, and unloads the
        // asset with false.
        StartCoroutine(AssetManager.Instance.Down("Effects/" + name, (u) =>
        {

            GameObject effectObj = MSObjectGenerator.Instance.GenerateEffect(name);

            if (effectObj != null)
            {
                effectObj.transform.parent = _skillEffectParentTrans;
                effectObj.transform.localPosition = Vector3.zero;

                GPositionSetter.SetPosition(effectObj, this, effectObj.transform.position, Quaternion.identity);

                Resource.UnloadAsset("Effects/" + name, false);
            }
        }));
    }
	
	bool EnableAllBuff(EObjectTags tag)
	{
        // Needs this component enabled and the game object data resolved. Heroes then accept every
        // broadcast regardless of tag, and other objects accept it only when the broadcast tag's
        // HasValue holds for their own tag.
        if (enabled && _msGameObject != null && _msGameObject.GameObjectData != null)
        {
            if (_msGameObject.GameObjectData.ObjectTag.HasValue(EObjectTags.Hero) || (_msGameObject != null && tag.HasValue(_msGameObject.tag)))
                return true;
        }

		return false;
	}
}
