/*
 * Bundles nine debuff trackers for one unit and drives them as a group. Awake binds each one to
 * the owner, Update ticks every one each frame, and OnDisable hides their effects; the Debuff
 * methods only forward to the matching tracker. ActionDamage uses the damage-bonus tracker both to
 * add a bonus after a hit and, through CurAddDamagePercent, to raise later damage, and it puts
 * frost on attackers through DebuffFrost. AllStop, Anti and Initialize each apply one call to all
 * nine.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

[System.Serializable]
[SerializeField]
public class ActionDebuff : ActionComponent<IGBaseicState>
{
    /// <summary>
    /// These are serialized with the component, so their settings come from the saved object and
    /// not only from these initializers.
    /// </summary>
    [SerializeField]    public DebuffFire _fire = new DebuffFire();
    [SerializeField]    public DebuffPoison _posion = new DebuffPoison();
    [SerializeField]    public DebuffElectric _electric = new DebuffElectric();
    [SerializeField]    public DebuffSlow _slow = new DebuffSlow();
    [SerializeField]    public DebuffIce _ice = new DebuffIce();
    [SerializeField]    public DebuffStun _stun = new DebuffStun();
    [SerializeField]    public DebuffGlue _glue = new DebuffGlue();
    [SerializeField]    public DebufDamageBonus _damageBonus = new DebufDamageBonus();
    [SerializeField]    public DebuffFrost _frost = new DebuffFrost();

    protected override void Awake()
    {
        base.Awake();
        // Each tracker is bound to this unit's owner here, before any Debuff call can reach it.
        _fire.Init(_actionOwner);
        _posion.Init(_actionOwner);
        _electric.Init(_actionOwner);
        _slow.Init(_actionOwner);
        _ice.Init(_actionOwner);
        _stun.Init(_actionOwner);
        _glue.Init(_actionOwner);
        _damageBonus.Init (_actionOwner);
        _frost.Init(_actionOwner);
    }

    void OnDisable()
    {
        // HideEffect(true) is called on every tracker so no debuff effect stays visible while the
        // component is off.
        _fire.HideEffect(true);
        _posion.HideEffect(true);
        _electric.HideEffect(true);
        _slow.HideEffect(true);
        _ice.HideEffect(true);
        _stun.HideEffect(true);
        _glue.HideEffect(true);
        _damageBonus.HideEffect (true);
        _frost.HideEffect (true);
    }

    public void DebuffPoison(int damage, float time, int percent)
    {
        _posion.Debuff(damage, time, percent);
    }

    public void DebuffFire(int damage, float time, int percent)
    {
        _fire.Debuff(damage, time, percent);
    }

    public void DebuffElectric(int damage, float time, int percent)
    {
        _electric.Debuff(damage, time, percent);
    }

    public void DebuffSlow(int damage, float time, int percent)
    {
        _slow.Debuff(damage, time, percent);
    }

    public void DebuffIce(int damage, float time, int percent)
    {
        _ice.Debuff(damage, time, percent);
    }

    public void DebuffStun(int damage, float time, int percent)
    {
        _stun.Debuff(damage, time, percent);
    }

    public void DebuffGlue(int damage, float time, int percent)
    {
        _glue.Debuff(damage, time, percent);
    }

    /// <summary>
    /// The argument order differs from the other methods: the frost cap comes first, then damage
    /// and time.
    /// </summary>
    public void DebuffFrost(int maxFrostNum, int damage, float time)
    {
        _frost.Debuff(maxFrostNum, damage, time);
    }

    /// <summary>
    /// Called by ActionDamage.Hit with the attacker's DebufDamageBonusData; the attacker is passed
    /// along, and CurAddDamagePercent also takes one when it reads the bonus.
    /// </summary>
    public void DebuffDamageBonus(IGBaseicState _sourceObject, float addDamagePercent, float maxAddDamagePercent, float time, string effectName = "", int percent = 100)
    {
        _damageBonus.Debuff (_sourceObject,addDamagePercent,maxAddDamagePercent,time,effectName,percent);
    }

    /// <summary>
    /// ActionDamage.DoDamage multiplies its running damage by this value and adds the result, so
    /// 0.25 adds a quarter.
    /// </summary>
    public float CurAddDamagePercent(IGBaseicState _sourceObject)
    {
        return _damageBonus.CurAddDamagePercent (_sourceObject);
    }

    void Update()
    {
        _posion.Update();
        _fire.Update();
        _electric.Update();
        _ice.Update();
        _slow.Update();
        _stun.Update();
        _glue.Update();
        _damageBonus.Update();
        _frost.Update();
    }

	/// <summary>
	/// 谁死了则全部debuff停止
	/// </summary>
	public void AllStop()
    {
        _posion.Stop();
        _fire.Stop();
        _electric.Stop();
        _ice.Stop();
        _slow.Stop();
        _stun.Stop();
        _glue.Stop();
        _damageBonus.Stop();
        _frost.Stop();
    }

	/// <summary>
	/// 强制所有debuff失效
	/// </summary>
	public void Anti()
	{
		// Unlike AllStop, this only clears each IsEnable flag and calls no Stop; Initialize sets
		// the flags back.
		this._posion.IsEnable = false;
		this._fire.IsEnable = false;
		this._electric.IsEnable = false;
		this._ice.IsEnable = false;
		this._slow.IsEnable = false;
		this._stun.IsEnable = false;
		this._glue.IsEnable = false;
		this._damageBonus.IsEnable = false;
		this._frost.IsEnable = false;
	}

	/// <summary>
	/// 所有debuff初始化
	/// </summary>
	public void Initialize()
	{
		this._posion.IsEnable = true;
		this._fire.IsEnable = true;
		this._electric.IsEnable = true;
		this._ice.IsEnable = true;
		this._slow.IsEnable = true;
		this._stun.IsEnable = true;
		this._glue.IsEnable = true;
		this._damageBonus.IsEnable = true;
		this._frost.IsEnable = true;
	}
}
