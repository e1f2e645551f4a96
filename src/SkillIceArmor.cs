/*
 * An ice shield that lasts the skill's KeepAttackTime. After 70 percent of that time it starts
 * toggling its first child on and off, and it despawns when the time runs out. Each trigger
 * contact gives the touched object an ice debuff built from the stored info. For example, with
 * KeepAttackTime 10, flickering starts after 7 seconds, toggles every 0.3 seconds, and the shield
 * despawns at 10.
 */
using UnityEngine;
[RequireComponent(typeof(GObjectTrigger))]
public class SkillIceArmor : GTriggerAction {
    /// <summary>
    /// 信息
    /// </summary>
    private IGKeepAttack _hitInfo;
    
    /// <summary>
    /// 幼儿子物件
    /// </summary>
    private GameObject _child;

    /// <summary>
    /// 停止警号
    /// </summary>
    private GAlarm _stopAlarm = new GAlarm();
    
    /// <summary>
    /// 闪烁警号
    /// </summary>
    private GAlarm _flickerAlarm = new GAlarm();

    void Awake()
    {
        _stopAlarm.GoalEvent = OnStop;
        _flickerAlarm.GoalEvent = OnFlicker;
        _flickerAlarm.Mode = GAlarm.EMode.Repeat;
        // The shield needs at least one child; that child is the part that flickers.
        _child = transform.GetChild(0).gameObject;
    }

    protected void OnSetInfo(IGKeepAttack info)
    {
        _hitInfo = info;
        _stopAlarm.Start(info.KeepAttackTime, Time.time);
        // Flicker is stopped on every reuse, so Update starts it again only after the 70 percent
        // point.
        _flickerAlarm.Stop = true;
        _child.SetActive(true);
    }

    /// <summary>
    /// 做动作
    /// </summary>
    /// <param name="other">撞到碰撞器对象的transform</param>
    public override void DoAction(Transform other)
    {
        base.DoAction(other);

        ActionDebuff debuff = GComponentUtil.GetComponentInMSComponentObject<ActionDebuff>(other);
        if (debuff != null)
        {
            debuff.DebuffIce(_hitInfo.KeepAttackDamage, _hitInfo.KeepAttackTime, _hitInfo.DebuffPercent);
        }
    }

    void Update()
    {
        _stopAlarm.Update(Time.time);
        _flickerAlarm.Update(Time.time);

        // The check runs only while flicker is stopped, so flicker is started once per activation
        // instead of being restarted every frame.
        if (_flickerAlarm.Stop && Time.time - _stopAlarm.StartTime > (_stopAlarm.GoalTime * 0.7f))
        {
            _flickerAlarm.Start(0.3f, Time.time);
        }
    }

    void OnFlicker()
    {
        _child.SetActive(!_child.activeSelf);
    }

    void OnStop()
    {
        _flickerAlarm.Stop = true;
        _stopAlarm.Stop = true;
        GetComponent<GObjectDespawner>().Despawn();
    }
}
