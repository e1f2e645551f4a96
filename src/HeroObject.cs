/*
 * Scene object for a hero, built from the HeroInfo attached as its unit info. Init runs the base
 * initialisation, faces right, loads the lower and upper Spine models from "Hero/" paths and
 * preloads. It then sets the collider from the ResHero record, takes the level from MSUtil's hero
 * attributes, wires the HeroController and selects the main skill before building the AI. The AI
 * tree differs between PVP and other modes, and the hero counts as manually controlled only
 * outside PVP. Skill-kind checks compare the ready skill's ID with the unit info's current main
 * and assist IDs, or with the first melee skill.
 */
using UnityEngine;

public class HeroObject : MSUnitObject
{
    public HeroInfo HeroInfo
    {
        get
        {
            return this.unitInfo as HeroInfo;
        }
    }

    public ResHero Res
    {
        get
        {
            if (this.HeroInfo == null)
            {
                return null;
            }

            return this.HeroInfo.Res;
        }
    }

    /// <summary>
    /// Both model getters need at least two models: with only one loaded, MainModel is still null.
    /// The setters discard any value assigned.
    /// </summary>
    public override SkeletonAnimation MainModel
    {
        get
        {
            if (m_modelList.Count > 1)
            {
                return m_modelList[0];
            }

            return null;
        }
        set
        {
        }
    }

    public override SkeletonAnimation UpperModel
    {
        get
        {
            if (m_modelList.Count > 1)
            {
                return m_modelList[1];
            }

            return null;
        }
        set
        {
        }
    }

    public void Init(HeroInfo heroInfo)
    {
        base.Init(heroInfo);


        ResHero resHero = heroInfo.Res;
        CurDirection = MSDirection.Right;
        Motion.IsLookingAtTarget = false;

        // The lower model is loaded first and its game object is kept as mainModelObj; the upper
        // model follows.
        LoadSkeletonAnimation(MainModel, "Hero/", GetSkeletonAniPath());
        mainModelObj = MainModel.gameObject;
        LoadSkeletonAnimation(UpperModel, "Hero/", GetSkeletonAniUpperPath());
        Preload();

        SetCollier(resHero.ColliderCenter, resHero.ColliderRadius, resHero.ColliderHeight);

        // The level comes from the non-enemy hero attributes rather than the record, and int.Parse
        // throws on non-integer text.
        Level = int.Parse(MSUtil.GetHeroAttrByType("level",false));

        Controller = gameObject.GetComponent<HeroController>();
        Controller.Unit = this;

        SelectSkill(GetMainSkill());

        this.InitAI();

    }
    public override void InitAI()
    {
        // In PVP the record's PVPAITreeName is used, otherwise AITreeName; the prefab is
        // instantiated before the base InitAI runs.
        string AIName = InstanceManager.GetInstance.GameState== GameStateType.GamePVP ? Res.PVPAITreeName: Res.AITreeName;

        behaviorAI = Instantiate(Resource.Load("AI/Prefabs/" + AIName)) as GameObject;
        base.InitAI();
    }

    public virtual void StartAI()
    {
        base.StartAI();

        SetSkeletonActive(false);
    }

    private void SetStopCollider(ResHero resHero, bool loadAsset = false)
    {
        string gameObjectPath = "BasePrefabs/Enemy/";
        string colliderName = "MSStopCollider";

        GameObject stopCollider = null;

        if (loadAsset)
        {
            stopCollider = Resource.Load(gameObjectPath + colliderName) as GameObject;
        }
        else
        {
            stopCollider = GResourceManager.Load(gameObjectPath + colliderName) as GameObject;
        }

        if (stopCollider != null)
        {
            GameObject stopColliderClone = Instantiate(stopCollider) as GameObject;
            stopColliderClone.transform.parent = this.gameObject.transform;
            stopColliderClone.name = stopCollider.name;

            BoxCollider boxCollider = stopColliderClone.GetComponent<BoxCollider>();

            boxCollider.center = ParseStringToVector3(resHero.ColliderCenter);
            boxCollider.size = new Vector3(resHero.ColliderRadius, resHero.ColliderHeight, 0);
        }
    }
    public override string GetSkeletonAniUpperPath()
    {
        return Res.SkeletonAnimationUpperPath;
    }

    public override string GetSkeletonAniPath()
    {
        return Res.SkeletonAnimationPath;
    }
    public virtual bool IsMainSkill()
    {
        return ReadySkill.ID == unitInfo.CurMainSkillID;
    }

    /// <summary>
    /// Requires ReadySkill to be set and Res.meleeSkills to have at least one entry.
    /// </summary>
    public override bool IsMeleeSkill()
    {
        return ReadySkill.ID == this.Res.meleeSkills[0];
    }

    public override bool IsAssistSkill()
    {
        return ReadySkill.ID == unitInfo.CurAssistSkillID;
    }

    public override string GetColliderCenter()
    {
        return Res.ColliderCenter;
    }

    public override float GetColliderRadius()
    {
        return Res.ColliderRadius;
    }
    

    public override float GetColliderHeight()
    {
        return Res.ColliderHeight;
    }

    public override int GetColliderDirection()
    {
        return Res.ColliderDirection;
    }

    /// <summary>
    /// Returns false in PVP and true in every other game state.
    /// </summary>
    public override bool IsManual()
    {
        if (InstanceManager.GetInstance.GameState== GameStateType.GamePVP)
            return false;

        return true;
    }
    protected override void Update()
    {
        base.Update();
    }

}
