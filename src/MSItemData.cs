/*
 * Sets up an item from MSItemInfo. Assigning Info names the owner, resets the item to 1 HP and not
 * dead, and loads its Spine model from "Item/". It then sizes the trigger box from slash-separated
 * strings and passes the valid and warning times to the timer controller. Awake finds that
 * controller, so it must exist by then for Info to pass the times on.
 */
using UnityEngine;





public class MSItemData : MSGameObjectData, IFlyHeight
{
    //备忘：修改碰撞体对象路径时，在这修改对应值
    private const string c_triggerCollider = "TriggerCollider";

    [SerializeField]
    private MSItemInfo m_msItemInfo;

    /// <summary>
    /// Starts at 1, so EnableHit is true until HP is lowered.
    /// </summary>
    private int m_hp = 1;

    private bool m_isDide;

    private ItemTimeController itemTimeController;

    public MSItemInfo Info
    {
        get
        {
            return m_msItemInfo;
        }
        set
        {
            m_msItemInfo = value;

            Owner.name = m_msItemInfo.Name;
            Owner.ID = m_msItemInfo.Id;

            m_hp = 1;
            m_isDide = false;

            string Path = "Item/";

            LoadSkeletonAnimation(Path, m_msItemInfo.SkeletonAnimationPath);

            SetUpBoxColliders();

            if (itemTimeController != null)
            {
                itemTimeController.SetValidTime(m_msItemInfo.ValidTime, m_msItemInfo.WarningTime);
            }
        }
    }

    public override int HP
    {
        get
        {
            return m_hp;
        }
        set
        {
            m_hp = value;
        }
    }

    public bool IsDide
    {
        get { return m_isDide; }
        set { m_isDide = value; }
    }

    public override bool IgnoreSearch
    {
        get
        {
            return false;
        }
    }

    public void Awake()
    {
        itemTimeController = MSUtil.FindComponentInChildren_Parent<ItemTimeController>(gameObject);
    }
    protected override void OnEnable()
    {
        base.OnEnable();
    }

    private void SetUpBoxColliders()
    {
        // Uses the child found by the name TriggerCollider; if that child or its BoxCollider is
        // missing, no box is changed.
        BoxCollider triggerCollider = GetBoxCollider(gameObject, c_triggerCollider);

        if (triggerCollider != null)
        {
            triggerCollider.center = ParseStringToVector3(m_msItemInfo.TriggerColliderCenter);
            triggerCollider.size = ParseStringToVector3(m_msItemInfo.TriggerColliderBoxSize);
        }
    }

    private BoxCollider GetBoxCollider(GameObject _subject, string _gameObjectName)
    {
        Transform findTransform = _subject.transform.FindChild(_gameObjectName);

        if (findTransform != null)
        {
            return findTransform.GetComponent<BoxCollider>();
        }

        return null;
    }

    /// <summary>
    /// Always reports a height of 0, and UpdateParent is always false.
    /// </summary>
    public int Height { get { return 0; } }

    public bool UpdateParent { get { return false; } }
    public override int Sector
    {
        get
        {
            return Owner.CurSectorID;
        }
    }

}
