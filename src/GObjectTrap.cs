/*
 * Base for traps. On Start it reads the trap ID from the object's MSGameObject and loads that
 * entry's MSTrapData. It then holds a three-step status: WAIT_FOR_ACTIVE, then ACTIVING after
 * ActiveTrap, then ACTIVATED after DeActiveTrap, each change raising its event. Subclasses
 * override these hooks and call base to keep status and events in step. While ACTIVING, colliders
 * whose tag is in HitTargetTags are hit with the data's damage.
 */
using UnityEngine;

public abstract class GObjectTrap : MonoBehaviour
{
    [EnumFlags]
    [SerializeField]
    public EObjectTags HitTargetTags;

    private int m_trapId;

    private MSTrapData m_trapData;

    protected SkeletonAnimation m_animationComponent;

    protected BoxCollider m_trapCollider;

    protected TrapStatus m_trapStatus = TrapStatus.WAIT_FOR_ACTIVE;

    public event System.Action OnTrapActiveEvent;
    public event System.Action OnTrapDeActiveEvent;

    public virtual void Start()
    {
        m_trapId = GetComponent<MSGameObject>().ID;
        InitializeTrap();
    }

    public virtual void InitializeTrap()
    {
        InititializeTrapData(m_trapId);
    }

    public void InititializeTrapData(int trapDataId)
    {
        // The table entry is cast with as, so an entry of another type leaves m_trapData null.
        m_trapData = MSTrapInfoTable.Get(trapDataId).Clone() as MSTrapData;
    }

    public virtual void ActiveTrap()
    {
        m_trapStatus = TrapStatus.ACTIVING;
        if (OnTrapActiveEvent != null) OnTrapActiveEvent();
    }

    public virtual void DeActiveTrap()
    {
        m_trapStatus = TrapStatus.ACTIVATED;
        if (OnTrapDeActiveEvent != null) OnTrapDeActiveEvent();
    }

    public virtual void OnEnable()
    {
    }

    public virtual void OnDisable()
    {
    }

    public virtual void OnTriggerEnter(Collider enterCollider)
    {
        EObjectTags colliderTag = EObjectTagsExtensions.ConvertTag(HitTargetTags, enterCollider.tag);
        // Damage lands only in the ACTIVING status, so a waiting or finished trap passes through
        // targets; the ActionDamage may sit on a child of the collider's object.
        if (HitTargetTags.HasValue(enterCollider.tag) && m_trapStatus == TrapStatus.ACTIVING)
        {
            ActionDamage damage = enterCollider.GetComponentInChildren<ActionDamage>();
            if (damage != null)
            {
                damage.Hit(transform, null, EWeaponAttackTypes.Gun, m_trapData.WeaponDieSkeleton, m_trapData.WeaponDieAni, m_trapData.WeaponDieEffect, m_trapData.Damage, 1, 1, 1.0f, 100, 0, 0, 0, 0.0f, 100, 100, 0);
            }
        }
    }

    public virtual void OnTriggerStay(Collider otherCollider)
    {

    }

    public void PlayEffect(GameObject effectRoot)
    {
    }

    public void StopEffect(GameObject effectRoot)
    {
    }

    public MSTrapData TrapData
    {
        get { return m_trapData; }
    }
}
