/*
 * Scene object for an assistant unit, driven by the AssistantInfo attached as its unit info. Init
 * reads the ResAssistant record to set facing, collider, level, controller and main skill. It then
 * loads a Spine body prefab from an "Assistant/" path, registers with Battle and builds the AI
 * tree. StartAI marks the assistant as appeared, mirrors the owner's facing onto the body skeleton
 * and then hands control to the base AI. Res is null until an AssistantInfo is attached, and
 * SetDirection only flips once LoadMonsterBody has found a SkeletonAnimation.
 */
using UnityEngine;
using Spine;

public class AssistantObject : MonsterObject
{
    private SkeletonAnimation bodyAni;
    public Transform FirePoint;
    public GameObject Body;
    public bool IsTimeOut { get; set; }
    public bool AttackIng { get; set; }
    public bool MovingToOwner { get; set; }
    public bool HasAppeared { get; set; }
    public MSUnitObject Owner { get; set; }

    public SkeletonAnimation BodyAni
    {
        get { return bodyAni; }
    }

    public AssistantInfo AssistantInfo
    {
        get
        {
            return this.unitInfo as AssistantInfo;
        }
    }

    /// <summary>
    /// Null when unitInfo is absent or is not an AssistantInfo.
    /// </summary>
    public ResAssistant Res
    {
        get
        {
            if (this.AssistantInfo == null)
            {
                return null;
            }

            return this.AssistantInfo.Res;
        }
    }

    /// <summary>
    /// Returns null instead of looking up a weapon bone.
    /// </summary>
    protected override Bone BindWeaponBone()
    {
        return null;
    }

    /// <summary>
    /// Calls BaseStart rather than the base class's Start.
    /// </summary>
    protected override void Start()
    {
        BaseStart();
    }

    public void Init(AssistantInfo assistantInfo)
    {
        this.BaseInit(assistantInfo);

        ResAssistant resMonsterData = assistantInfo.Res;
        CurDirection = resMonsterData.StartDirection;
        TemplateIDForEditor = assistantInfo.TemplateID;
        SetCollier(resMonsterData.ColliderCenter, resMonsterData.ColliderRadius, resMonsterData.ColliderHeight);
        ApplyUpdateUpComponentByAttackType();

        Level = resMonsterData.Level;

        Controller = gameObject.GetComponent<HeroController>();
        ((HeroController)Controller).Unit = this;

        Skill skill = GetMainSkill();

        SelectSkill(skill);

        //战斗类型由哪些组成
        SetBeatTags(resMonsterData.TagBitMask);

        // The prefab path is "Assistant/" followed by Res.BodyPrefabPath.
        this.LoadMonsterBody("Assistant/");

        // Registers this object with the battle under its template ID, which is passed for both ID
        // arguments.
        Battle.Instance.AddAIAssistantSpawnerUnit(Res.ID, Res.ID, this);

        this.SectorID = -1;

        InitAI();
    }

    /// <summary>
    /// Takes the owner's facing when there is an owner, then flips the body skeleton. Left sets
    /// FlipX true and Right sets it false; any other direction, or a missing skeleton, leaves the
    /// flip unchanged.
    /// </summary>
    public void SetDirection()
    {
        if (Owner != null)
            CurDirection = Owner.CurDirection;

        if (CurDirection.HasValue(MSDirection.Left))
        {
            if (bodyAni != null && bodyAni.skeleton != null)
                bodyAni.skeleton.FlipX = true;
        }
        else if(CurDirection.HasValue(MSDirection.Right))
        {
            if (bodyAni != null && bodyAni.skeleton != null)
                bodyAni.skeleton.FlipX = false;
        }
    }

    public override void StartAI()
    {
        HasAppeared = true;
        // Clears the flag that ClearData sets, so a restarted assistant is no longer timed out.
        IsTimeOut = false;

        SetDirection();

        int forward = CurDirection == MSDirection.Left ? -1 : 1;

        base.StartAI();
    }

    /// <summary>
    /// Parents the instantiated body at this object's origin with no rotation, then copies the fire
    /// point's world position and rotation onto SkillDirection. A missing prefab ends early with no
    /// body. A missing fire point ends early with SkillDirection unchanged.
    /// </summary>
    public void LoadMonsterBody(string basePath)
    {
        Object resource = Resource.Load(basePath + Res.BodyPrefabPath);
        if (resource == null)
        {
            return;
        }

        Body = Instantiate(resource) as GameObject;

        bodyAni = Body.GetComponentInChildren<SkeletonAnimation>();
        Body.transform.parent = transform;

        Body.transform.localPosition = Vector3.zero;
        Body.transform.localRotation = Quaternion.identity;
        
        FirePoint = Body.transform.FindChild(Res.FirePointName);
        if (FirePoint == null)
        {
            return;
        }

        SkillDirection.position = FirePoint.position;
        SkillDirection.rotation = FirePoint.rotation;
    }

    public override void InitAI()
    {
        // The behaviour tree prefab is loaded from "AI/Prefabs/" plus Res.AITreeName and
        // instantiated before BaseInitAI runs.
        behaviorAI = Instantiate(Resource.Load("AI/Prefabs/" + Res.AITreeName)) as GameObject;
        BaseInitAI();
    }

    /// <summary>
    /// Only sets IsTimeOut; nothing else is reset.
    /// </summary>
    public void ClearData()
    {
        IsTimeOut = true;
    }

}
