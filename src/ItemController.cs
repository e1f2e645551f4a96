/*
 * Drives a pickup item through its spawn arc and its collection. Initialize starts InitialDrop,
 * which waits for the owner's data load, puts the owner in Ready and sets an arc. FixedUpdate
 * follows that arc until a downward ray finds ground, then switches to Stand and re-enables
 * Locomotion. A hero or slug passed to SendMessage_OnTriggerColliderEnter collects the item once:
 * its HP is zeroed, it goes to Die, and the effect chosen by EffectType is applied, or only its
 * Integral score is broadcast for a collector not matching ValidObject.
 */
using System.Collections;
using UnityEngine;

public class ItemController : MSControllerBase
{
    private MSItemData m_itemData;
    /// <summary>
    /// One-shot pickup guard, cleared by Initialize and OnDisable so a re-enabled item can be
    /// collected again.
    /// </summary>
    private bool m_isExecuted;

    private StateController m_stateController;
    /// <summary>
    /// m_isReady is set once the arc is configured and is never cleared in this class, so later
    /// Initialize calls do not replay the arc. m_isDrop marks the arc as finished.
    /// </summary>
    private bool m_isReady;
    private bool m_isDrop;

    /// <summary>
    /// When set, only this object may collect the item and any other hit is ignored.
    /// </summary>
    private GameObject m_hitGameObject;

    public GameObject HitGameObject
    {
        get
        {
            return m_hitGameObject;
        }

        set
        {
            m_hitGameObject = value;
        }
    }

    protected override void Awake()
    {
        base.Awake();

        m_itemData = MSUtil.FindComponentInChildren_Parent<MSItemData>(gameObject);

        if (null == Locomotion)
        {
            Locomotion = MSUtil.FindComponentInChildren_Parent<Locomotion>(gameObject); 
        }

        Locomotion.gravity = 500f;
        m_stateController = Owner.GetComponent<StateController>();
    }

    public override void Initialize()
    {
        if (null == Owner)
        {
            Owner = MSUtil.FindComponentInChildren_Parent<MSGameObject>(gameObject);
        }

        m_isExecuted = false;

        StartCoroutine(InitialDrop());
    }

    private IEnumerator InitialDrop()
    {
        // Waits frame by frame until the owner reports loaded data, then one more frame before
        // setting up the arc.
        while (!Owner.IsInitializeAfterLoadData)
        {
            yield return null;
        }

        yield return null;

        if (null == Locomotion)
        {
            Locomotion = MSUtil.FindComponentInChildren_Parent<Locomotion>(gameObject);
        }

        if(false == m_isReady)
        {
            // Locomotion stays off while FixedUpdate places the owner directly, and it is turned
            // back on at landing.
            Locomotion.enabled = false;
            Owner.DoAction(StateType.Ready);
            m_isReady = true;
            m_isDrop = false;

            StartPosition = Owner.transform.position;
            // The arc ends 60 units along x toward the hero: a hero at x 0 and an item at x 100
            // give a target x of 40. With no hero the arc goes toward negative x. The control
            // offset rises 60 on y and leans 30 the same way.
            if (null == CharacterManager.Instance.ConnectHeroTarget || CharacterManager.Instance.ConnectHeroTarget.transform.position.x < Owner.transform.position.x)
            {
                CurvesControlValue = new Vector3(-30, 60, 0);
                TargetPosition = Owner.transform.position + new Vector3(-60, 0, 0);
            }
            else
            {
                CurvesControlValue = new Vector3(30, 60, 0);
                TargetPosition = Owner.transform.position + new Vector3(60, 0, 0);
            }
            
        }

    }

    protected override void OnEnable()
    {
        base.OnEnable();
    }
   
    protected override void OnDisable()
    {
        base.OnDisable();
        m_isExecuted = false;
    }


    float _accumulateTime;
    Vector3 TargetPosition;
    Vector3 StartPosition;
    Vector3 CurvesControlValue = Vector3.zero;

    public void FixedUpdate()
    {
        if (true == m_isDrop 
            || false == m_isReady)
        {
            return;
        }

        // The curve parameter advances 1.5 per second of physics time (300 × 0.005 × deltaTime),
        // so a 0.02 s step adds 0.03.
        float addTime = 300 * Time.deltaTime * 0.005f;
        if (false == IsGround())
        {
            _accumulateTime += addTime;
            // The ground check runs before each step, so the owner stops at the first FixedUpdate
            // where the ray hits Ground or Floor.
            Vector3 nextPosition = GBezier.CubicBezier2D(StartPosition, TargetPosition, StartPosition, StartPosition + CurvesControlValue, _accumulateTime);
            Owner.transform.position = nextPosition;
        }
        else
        {
            m_isDrop = true;
            Owner.DoAction(StateType.Stand);
            Locomotion.enabled = true;
        }
    }

    private void SendMessage_OnTriggerColliderEnter(GameObject _hit)
    {
        if (m_isExecuted)
        {
            return;
        }

        if (false == CheckConditions(_hit))
        {
            return;
        }

        if (null != m_hitGameObject)
        {
            if (m_hitGameObject != _hit)
            {
                return;
            }
        }

        // Ready is set by InitialDrop and replaced by Stand at landing, so this refuses pickup
        // during the spawn arc.
        if (m_stateController.GetCurrentStateType() == StateType.Ready)
        {
            return;
        }

        // The guard is set before the item dies and the effect runs, so a repeated trigger is
        // ignored.
        m_isExecuted = true;

        m_itemData.HP = 0;
        m_itemData.IsDide = true;
        Owner.DoAction(StateType.Die);

        ActivateItemController(_hit);
    }

    private void SendMessage_OnTriggerColliderExit(GameObject _hit)
    {
        if (false == IsHero(_hit) && false == IsSlug(_hit))
        {
            return;
        }
    }

    private void ActivateItemController(GameObject _hit)
    {
        if (null == m_itemData || null == m_itemData.Info)
        {
            return;
        }

        // TriggerObject decides who may collect the item and ValidObject who receives its effect.
        // A collector not matching ValidObject gets only the Integral score, and only when it is
        // positive.
        if (false == CheckValidObject(_hit))
        {
            if (m_itemData.Info.Integral > 0)
            { 
                GMessenger<int>.Broadcast("MissionIntegral", m_itemData.Info.Integral);
            }
            return;
        }

        // EffectType 1 changes weapon, 2 broadcasts a buff, 3 adds HP, 4 broadcasts score and 5
        // changes grenades or skill. Any other value applies nothing.
        if (m_itemData.Info.EffectType == 1)
        {
            ActivateWeaponItemController(_hit);
        }
        else if (m_itemData.Info.EffectType == 2)
        {
            ActivateBuffItemController(_hit);
        }
        else if (m_itemData.Info.EffectType == 3)
        {
            ActivateBonusesItemController(_hit);
        }
        else if (m_itemData.Info.EffectType == 4)
        {
            ActivateIntegralItemController(_hit);
        }
        else if (m_itemData.Info.EffectType == 5)
        {
            ActivateGrenadeItemController(_hit);
        }
    }

    private void ActivateWeaponItemController(GameObject _hit)
    {
        if (null == CharacterManager.Instance.ConnectHeroTarget)
        {
            return;
        }

        if (m_itemData.Info.EffectNum <= 0)
        {
            return;
        }

        // EffectNum is the weapon id and EffectTime is passed as its time. With ValidObject All
        // neither branch below runs, so no weapon changes.
        int weaponId = m_itemData.Info.EffectNum;
        int time = m_itemData.Info.EffectTime;

        if (m_itemData.Info.ValidObject == ValidObjectType.Hero)
        {
            MSHeroController mSHeroController = _hit.GetComponentInChildren<MSHeroController>();
            if (null == mSHeroController)
            {
                return;
            }

            mSHeroController.ChangeWeapon(weaponId, time);
        }
        else if (m_itemData.Info.ValidObject == ValidObjectType.Slug)
        {
            SlugController slugController = _hit.GetComponentInChildren<SlugController>();
            if (null == slugController)
            {
                return;
            }

            // The slug controller is asked first and may decline the change.
            if (!slugController.IsChangeWeapon(weaponId, time))
            {
                return;
            }

            slugController.ChangeWeapon(weaponId, time);
        }
    }

    private void ActivateBuffItemController(GameObject _hit)
    {

        MSGameObjectData mSGameObjectData = _hit.GetComponentInChildren<MSGameObjectData>();
        if (null == mSGameObjectData)
        {
            return;
        }

        // EffectParameter 1 broadcasts OnPowerUp and 2 broadcasts CriticalUp, both with EffectNum,
        // EffectTime as a float, the effect name and the target's data. Parameter 3 broadcasts
        // Immune with the time, the name and the target's tag, and any other value sends nothing.
        if (m_itemData.Info.EffectParameter == 1)
        {
            GMessenger<int, float, string, IGBuff>.Broadcast("OnPowerUp", m_itemData.Info.EffectNum, (float)m_itemData.Info.EffectTime, m_itemData.Info.EffectsName, mSGameObjectData);
        }
        else if (m_itemData.Info.EffectParameter == 2)
        {
            GMessenger<int, float, string, IGBuff>.Broadcast("CriticalUp", m_itemData.Info.EffectNum, (float)m_itemData.Info.EffectTime, m_itemData.Info.EffectsName, mSGameObjectData);
        }
        else if (m_itemData.Info.EffectParameter == 3)
        {
            GMessenger<float, string, EObjectTags>.Broadcast("Immune", (float)m_itemData.Info.EffectTime, m_itemData.Info.EffectsName, mSGameObjectData.ObjectTag);
        }
    }

    private void ActivateBonusesItemController(GameObject _hit)
    {
        MSGameObjectData mSGameObjectData = _hit.GetComponentInChildren<MSGameObjectData>();
        if (null == mSGameObjectData)
        {
            return;
        }

        if (m_itemData.Info.EffectParameter == 1
            || m_itemData.Info.EffectParameter == 2)
        {
            // EffectNumType 1 adds EffectNum as flat HP for either parameter. Type 2 adds a
            // percent of current HP for parameter 1 or of MaxHP for parameter 2, truncated by
            // integer division. With HP 40, MaxHP 200 and EffectNum 25, parameter 1 gives 50 and
            // parameter 2 gives 90.
            if (m_itemData.Info.EffectNumType == 1)
            {
                mSGameObjectData.HP += m_itemData.Info.EffectNum;
            }
            else if (m_itemData.Info.EffectParameter == 1 && m_itemData.Info.EffectNumType == 2)
            {
                mSGameObjectData.HP += (mSGameObjectData.HP * m_itemData.Info.EffectNum) / 100;
            }
            else if (m_itemData.Info.EffectParameter == 2 && m_itemData.Info.EffectNumType == 2)
            {
                mSGameObjectData.HP += (mSGameObjectData.MaxHP * m_itemData.Info.EffectNum) / 100;
            }

            if (mSGameObjectData.HP > mSGameObjectData.MaxHP)
            {
                mSGameObjectData.HP = mSGameObjectData.MaxHP;
            }
        }
    }

    private void ActivateIntegralItemController(GameObject _hit)
    {
        // Score here comes from EffectNum, unlike the Integral field used for non-matching
        // collectors.
        GMessenger<int>.Broadcast("MissionIntegral", m_itemData.Info.EffectNum);
    }
       

    private void ActivateGrenadeItemController(GameObject _hit)
    {
        // Grenade effects go to the character manager's hero controller, whatever object collected
        // the item.
        if (null == CharacterManager.Instance 
            || null == CharacterManager.Instance.HeroController)
        {
            return;
        }

        // time
        if (m_itemData.Info.EffectParameter == 1)
        {
            // Parameter 1 swaps the skill only if the hero controller accepts it. Parameter 2 adds
            // EffectNum grenades, and 3 sets the grenade maximum to EffectNum.
            if (!CharacterManager.Instance.HeroController.IsChangeSkill(m_itemData.Info.EffectNum, m_itemData.Info.EffectTime))
            {
                return;
            }

            CharacterManager.Instance.HeroController.ChangeSkill(m_itemData.Info.EffectNum, m_itemData.Info.EffectTime);
        }
        else if (m_itemData.Info.EffectParameter == 2)
        {
            CharacterManager.Instance.HeroController.AddGrenadeNum(m_itemData.Info.EffectNum, false);
        }
        else if (m_itemData.Info.EffectParameter == 3)
        {
            CharacterManager.Instance.HeroController.setMaxGrenadeNum(m_itemData.Info.EffectNum);
        }
      
    }

    /// <summary>
    /// Only hero- or slug-tagged objects qualify; TriggerObject All accepts either.
    /// </summary>
    private bool CheckConditions(GameObject _hit)
    {
        if (false == IsHero(_hit) && false == IsSlug(_hit))
        {
            return false;
        }

        if (m_itemData.Info.TriggerObject == ValidObjectType.Hero && IsHero(_hit))
        {
            return true;
        }
        else if (m_itemData.Info.TriggerObject == ValidObjectType.Slug && IsSlug(_hit))
        {
            return true;
        }
        else if (m_itemData.Info.TriggerObject == ValidObjectType.All)
        {
            return true;
        }

        // A hero or slug is still rejected when TriggerObject names the other kind or is not Hero,
        // Slug or All.
        return false;
    }

    private bool CheckValidObject(GameObject _hit)
    {
        // Any ValidObject other than Hero or Slug, such as All, accepts every object.
        if (m_itemData.Info.ValidObject == ValidObjectType.Hero && _hit.tag != "Hero")
        {
            return false;
        }

        if (m_itemData.Info.ValidObject == ValidObjectType.Slug && _hit.tag != "Slug")
        {
            return false;
        }

        return true;
    }

    private static bool IsHero(GameObject _gameObject)
    {
        return (_gameObject != null && _gameObject.CompareTag("Hero"));
    }

    private static bool IsSlug(GameObject _gameObject)
    {
        return (_gameObject != null && _gameObject.CompareTag("Slug"));
    }

    protected bool IsGround()
    {
        // Without Locomotion the item counts as grounded, so the arc ends at once.
        if (null == Locomotion)
        {
            return true;
        }

        Ray ray = new Ray(Owner.transform.position, Vector3.down);
        RaycastHit hit;

        // The ray reaches down CharacterHeight on the DetectRayGround and Default layers, and only
        // a hit tagged Ground or Floor counts.
        int groundMask = (1 << LayerMask.NameToLayer("DetectRayGround")) | (1 << LayerMask.NameToLayer("Default"));
        if (Physics.Raycast(ray.origin, ray.direction, out hit, Locomotion.CharacterHeight, groundMask))
        {
            if (hit.collider.CompareTag("Ground") || hit.collider.CompareTag("Floor"))
            {
                return true;
            }
        }

        return false;
    }
}
