/*
 * Trigger item placed in the battle. Init loads the skeleton from an "Item/" path, wires the
 * controller, and records a start time when the record has a positive valid time. It then sizes
 * the trigger collider and builds the "AIItem" behaviour tree. Start enables motion unless the
 * item has a parachute, sets the Ready state and refreshes the item with Battle. Trigger-enter
 * messages check the Hero or Slug tag on the hit collider's parent against the record's
 * TriggerObject and keep the first valid unit in HitObject. WarningTime and WarningEndTime split
 * the valid time into a quiet part followed by a warning part.
 */
using UnityEngine;

/// <summary>
/// 触发道具。
/// </summary>
public class ItemObject : MSUnitObject
{
    private bool isTimeController;
    private float m_startTime;
    private int m_warningTime;
    private int m_validTime;
    private MSUnitObject m_hitObject;

    [SerializeField]
    private int curSectorID = 1;
    
    [SerializeField]
    private int templateIDForEditor = -1;

    public ItemInfo ItemInfo
    {
        get
        {
            return this.unitInfo as ItemInfo;
        }
    }

    public MSItemInfo Res
    {
        get
        {
            if (this.ItemInfo == null)
            {
                return null;
            }

            return this.ItemInfo.Res;
        }
    }

    public override string GetSkeletonAniPath()
    {
        return Res.SkeletonAnimationPath;
    }

    public override int SectorID
    {
        get { return curSectorID; }
        set
        {
            curSectorID = value;
        }
    }

    public int TemplateIDForEditor
    {
        get { return templateIDForEditor; }
        set { templateIDForEditor = value; }
    }
    
    public MSUnitObject HitObject
    {
        get { return m_hitObject; }
        set { m_hitObject = value; }
    }

    protected override void Start()
    {
        base.Start();
        if (!this.HasParachute)
            this.Motion.OnEnable();

        this.StateID = StateID.Ready;

        Battle.Instance.RefreshItem(this);
    }

    /// <summary>
    /// 初始化道具
    /// </summary>
    public void Init(ItemInfo itemInfo)
    {
        base.Init(itemInfo);

        TemplateIDForEditor = itemInfo.ID;

        MSItemInfo res = itemInfo.Res;

        string path = "Item/";
        LoadSkeletonAnimation(path, res.SkeletonAnimationPath);

        Controller = gameObject.GetComponent<HeroController>();
        Controller.Unit = this;

        m_hitObject = null;
        m_startTime = 0;
        isTimeController = false;
        m_validTime = res.ValidTime;
        m_warningTime = res.WarningTime;

        // A ValidTime of zero or less leaves the item untimed, with m_startTime at 0.
        if (m_validTime > 0)
        {
            isTimeController = true;
            m_startTime = Time.time;
        }

        Vector3 boxSize = ParseStringToVector3(itemInfo.Res.TriggerColliderBoxSize);
        // A TriggerColliderBoxSize of 2,3,0 gives a radius of 1 and a height of 3.
        SetCollier(itemInfo.Res.TriggerColliderCenter , boxSize.x / 2, boxSize.y);

        Preload();
        InitAI();
    }


    protected override void Preload()
    {
        string skeletonAniPath = GetSkeletonAniPath();

        // Preloads the Die sound for this skeleton path when a sound controller exists, and one
        // instance of the die effect when the record names a known effect.
        if (skeletonAniPath != string.Empty && SoundController._instance != null)
        {
            SoundController._instance.Preload(skeletonAniPath, "Die");
        }

        if (Res.DieEffect > 0)
        {
            ResEffect resEffect = EffectTable.Get(Res.DieEffect);

            if (resEffect != null)
            {
                SpawnManager.PreloadEffect(resEffect.Name, 1);
            }
        }
    }

    public override void InitAI()
    {
        behaviorAI = Instantiate(Resource.Load("AI/Prefabs/AIItem")) as GameObject;
        base.InitAI();
    }

    /// <summary>
    /// Declared virtual rather than override, so it hides the base IsDead: code holding an
    /// MSUnitObject reference gets the base property, not this one.
    /// </summary>
    public virtual bool IsDead
    {
        get
        {
            return unitInfo.IsDead;
        }
    }

    public int WarningEndTime()
    {
        // Without a warning in range, WarningTime is the whole valid time and nothing comes
        // before it. Otherwise, for example, ValidTime 10 and WarningTime 3 give 7.
        if (m_warningTime <= 0 || m_warningTime >= m_validTime)
            return 0;

        return m_validTime - m_warningTime;
    }

    /// <summary>
    /// With ValidTime 10 and WarningTime 3 this returns 3; with WarningTime 0 or 12 it returns the
    /// full 10.
    /// </summary>
    public int WarningTime()
    {
        if (m_warningTime > 0 && m_warningTime <= m_validTime)
            return m_warningTime;

        return m_validTime;
    }

    private void SendMessage_OnTriggerColliderEnter(GameObject _hit)
    {
        // The hit collider is expected to sit under the unit's game object, and that parent is
        // what gets checked.
        GameObject gameObject = _hit.transform.parent.gameObject;

        if (!CheckConditions(gameObject))
            return;

        MSUnitObject validObject = CheckValidObject(gameObject);

        // Once a unit is stored, hits from any other unit are ignored, while the same unit may hit
        // again without effect.
        if (m_hitObject != null && m_hitObject != validObject)
            return;

        m_hitObject = validObject;
    }

    private void SendMessage_OnTriggerColliderExit(GameObject _hit)
    {
    }

    /// <summary>
    /// Anything not tagged Hero or Slug is rejected first. After that, a Hero passes only for the
    /// Hero trigger type, a Slug only for the Slug type, and both pass for All.
    /// </summary>
    private bool CheckConditions(GameObject _hit)
    {
        if (!IsHero(_hit) && !IsSlug(_hit))
            return false;

        if (ItemInfo.Res.TriggerObject == ValidObjectType.Hero && IsHero(_hit))
            return true;

        if (ItemInfo.Res.TriggerObject == ValidObjectType.Slug && IsSlug(_hit))
            return true;

        if (ItemInfo.Res.TriggerObject == ValidObjectType.All)
            return true;

        return false;
    }

    /// <summary>
    /// When the valid object type is Hero and a Slug touched the item, the credit goes to Battle's
    /// MainHero. Otherwise it is the MSUnitObject on the touched object, or null if there is none.
    /// </summary>
    private MSUnitObject CheckValidObject(GameObject _hit)
    {
        if (ItemInfo.Res.ValidObject == ValidObjectType.Hero && _hit.tag == "Slug")
            return Battle.Instance.MainHero;

        MSUnitObject validObject = _hit.GetComponent<MSUnitObject>();
        return validObject;
    }

    private static bool IsHero(GameObject _gameObject)
    {
        return _gameObject != null && _gameObject.CompareTag("Hero");
    }

    private static bool IsSlug(GameObject _gameObject)
    {
        return _gameObject != null && _gameObject.CompareTag("Slug");
    }

    private BoxCollider GetBoxCollider(GameObject _subject, string _gameObjectName)
    {
        Transform box = _subject.transform.FindChild(_gameObjectName);

        if (box != null)
            return box.GetComponent<BoxCollider>();

        return null;
    }
}
