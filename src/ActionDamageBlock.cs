/*
 * Gives a unit a timed shield with its own HP pool. Buff fills the pool, starts a one-shot GAlarm
 * and sets IsDamageBlock, which makes ActionDamage.Hit broadcast the raw damage on DamageBlockHp;
 * DamageBlockHp then drains the pool. EndBuff, reached through the alarm or an empty pool, clears
 * the flag and the ordinary effect. IsInvincible reports whether the shield is up.
 */
using UnityEngine;

public class ActionDamageBlock : ActionComponent<IGBaseicState> ,IGInvincible
{
    private GAlarm _alarm = new GAlarm();
    private bool _active = false;
    private float m_maxHp = 0f;
    private float m_time = 0f;
    private Transform m_ordinaryEffect;
    private Transform m_specialEffect;
	
    protected override void Awake()
    {
        base.Awake ();

		// Once mode with Stop set keeps the alarm idle until Buff starts it.
		_alarm.GoalEvent = EndBuff;
		_alarm.Mode = GAlarm.EMode.Once;
		_alarm.Stop = true;
    }
    
    void OnEnable()
    {
        GMessenger<float, IGBaseicState>.AddListener("DamageBlockHp", DamageBlockHp);
    }

    void OnDisable()
    {
        GMessenger<float, IGBaseicState>.RemoveListener("DamageBlockHp", DamageBlockHp);
    }

    public void Buff(float maxHp, float time, Transform ordinaryEffect, Transform specialEffect)
    {
        m_maxHp = maxHp;
        m_time = time;
        m_ordinaryEffect = ordinaryEffect;
        m_specialEffect = specialEffect;

        // Stopping first lets a new Buff restart the timer and replace the pool while a shield is
        // already up.
        _alarm.Stop = true;
        _alarm.Start(time, Time.time);
        _active = true;
		this._actionOwner.Owner.GameObjectData.IsDamageBlock = true;
        if (m_ordinaryEffect != null && !m_ordinaryEffect.gameObject.activeSelf)
        {
            m_ordinaryEffect.gameObject.SetActive(true);
        }
    }

    private void DamageBlockHp(float damage, IGBaseicState target)
    {
        // The message reaches every enabled shield, so each one only takes hits aimed at its own
        // owner.
        if (false == _active || this._actionOwner != target)
        {
            return;
        }

        m_maxHp -= damage;
        if (m_specialEffect != null && !m_specialEffect.gameObject.activeSelf)
        {
            m_specialEffect.gameObject.SetActive(true);
        }
        if (m_maxHp <= 0)
        {
            m_maxHp = 0;
            EndBuff();
        }
    }

    void Update()
    {
        _alarm.Update(Time.time);
    }

    void EndBuff()
    {
        _alarm.Stop = true;

		this._actionOwner.Owner.GameObjectData.IsDamageBlock = false;
        _active = false;
        if (m_ordinaryEffect != null && m_ordinaryEffect.gameObject.activeSelf)
        {
            m_ordinaryEffect.gameObject.SetActive(false);
        }
    }
    public float maxHp()
    {
        return m_maxHp;
    }
    public bool IsInvincible
    {
        get
        {
            return _active;
        }
    }


}
