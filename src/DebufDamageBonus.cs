/*
 * Stacking damage-bonus debuff tied to one source. Each successful Debuff adds a percentage,
 * capped at a maximum, and restarts a one-shot timer whose expiry clears the stack.
 * CurAddDamagePercent reports the stack as a fraction only to that same source while the debuff is
 * active.
 */
using UnityEngine;

[System.Serializable]
public class DebufDamageBonus : Debuffer
{
    private string m_effectName = string.Empty;
    private float m_curAddDamagePercent;
    private IGBaseicState m_sourceObject;

    private GAlarm m_alarm = new GAlarm();

    public override string EffectName
    {
        get { return m_effectName; }
    }

    /// <summary>
    /// Returns 0 when the debuff is off or when a different source asks. Example: three calls
    /// adding 10 with a maximum of 25 build up 10, 20, then 25, so this returns 0.25.
    /// </summary>
    public float CurAddDamagePercent(IGBaseicState _sourceObject)
    {
        if (!isOpen)
        {
            return 0;
        }

        if (m_sourceObject != _sourceObject)
        {
            return 0;
        }
        return m_curAddDamagePercent / 100;
    }

    public override void Init(IGBaseicState actionOwner)
    {
        _actionOwner = actionOwner;

        m_alarm.GoalEvent = EndBuff;
        m_alarm.Mode = GAlarm.EMode.Once;
        m_alarm.Stop = true;
    }

    protected override void ApplyState()
    {
        base.ApplyState();
    }

    private bool isOpen = false;
    public virtual bool Debuff(IGBaseicState sourceObject, float addDamagePercent, float maxAddDamagePercent, float time, string effectName, int percent)
    {
        if(!IsEnable) return false;

        var instance = GameStatus.instance;
        if (!instance.EnableDebuff(percent))
        {
            return false;
        }

        // A new source discards the previous source's stack instead of adding to it.
        if (m_sourceObject != sourceObject)
        {
            m_curAddDamagePercent = 0;
        }

        m_sourceObject = sourceObject;
        m_effectName = effectName;

        m_curAddDamagePercent += addDamagePercent;

        if (m_curAddDamagePercent > maxAddDamagePercent)
        {
            m_curAddDamagePercent = maxAddDamagePercent;
        }

        ApplyState();

        // 이미 같게 걸려있다면 이펙트 다시 보여 주지 말자.
        if (m_alarm.Stop && !string.IsNullOrEmpty(m_effectName))
        {
            // A still-stopped alarm means no bonus is running, so the effect is shown only for a
            // fresh application.
            ShowEffect();
        }

        // Stopping first makes every successful call restart the duration from now with the given
        // time.
        m_alarm.Stop = true;
        m_alarm.Start(time, Time.time);
        isOpen = true;
        return true;
    }

    public override void Update()
    {
        m_alarm.Update(Time.time);
    }

    private void EndBuff()
    {
        m_alarm.Stop = true;
        m_effectName = string.Empty;
        m_curAddDamagePercent = 0;
        HideEffect(false);
        isOpen = false;
    }
}
