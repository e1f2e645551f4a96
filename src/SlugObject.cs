/*
 * Player unit built from a SlugInfo. Init loads the body skeleton, plus a separate upper-body
 * skeleton when the animation path contains "_upper". It then sets up the collider, a weapon
 * prefab placed at the "Weapon" bone, the level, the controller, the main skill, assistants and
 * the AI tree. Update keeps the weapon on that bone every frame. Upper-body SkeletonAnimations are
 * children tagged UpperModel; they are found lazily and cached in _upperModelList until OnDestroy
 * clears them. Assistants come from skills whose AddBuff actions point at buffs with a
 * CallAssistant action; they are created hidden and stored by ID.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Spine;

/// <summary>
/// 玩家控制的单位
/// </summary>
public class SlugObject : MSUnitObject
{
    public Bone SlugFirePointBone; // 射击点绑定的骨骼

    public Bone SlugWeaponBone; // 武器绑定的骨骼
    public GameObject SlugWeapon; // 射击显示出来的武器GO
    public GameObject SlugWeaponSkObj; // 用于子弹方向调整
    public SkeletonAnimation SlugWeaponSk; // 射击显示出来的武器的spine数据

    /// <summary>
    /// 是否锁定武器
    /// </summary>
    public bool LockWeapon = false;

    // 多个上半身动作
    private readonly List<SkeletonAnimation> _upperModelList = new List<SkeletonAnimation>();
    /// <summary>
    /// Keyed by each assistant's own ID, so Add throws if a second assistant with the same ID is
    /// created.
    /// </summary>
    private Dictionary<int, AssistantObject> _assistantsDic = new Dictionary<int, AssistantObject>();
    public Dictionary<int, AssistantObject> AssistantDictionary { get { return _assistantsDic; } }  //加入AssistantDic的访问器

    public AssistantObject GetAssistantById(int id)
    {
        // Returns null for an unknown id.
        if (_assistantsDic.ContainsKey(id))
        {
            return _assistantsDic[id];
        }
        return null;
    }

    public void SetAssistantFactionType(FactionType type)
    {
        foreach (KeyValuePair<int, AssistantObject> _assistantObj in _assistantsDic)
        {
            if (_assistantObj.Value != null)
            {
                // Null entries are skipped, and every other assistant's info gets the same
                // faction.
                _assistantObj.Value.AssistantInfo.FactionType = type;
            }
        }
    }

    public void SetAssistantPVPFloor()
    {
        foreach (KeyValuePair<int, AssistantObject> _assistantObj in _assistantsDic)
        {
            if (_assistantObj.Value != null)
            {
                // Copies this unit's current PVPFloor; later changes reach the assistants only if
                // this is called again.
                _assistantObj.Value.PVPFloor = PVPFloor;
            }
        }
    }

    public SlugInfo SlugInfo
    {
        // Returns null when unitInfo is not a SlugInfo, because it uses an as cast.
        get { return unitInfo as SlugInfo; }
    }

    public ResSlug Res
    {
        get
        {
            if (SlugInfo == null)
                return null;
            return SlugInfo.Res;
        }
    }

    // SlugInfo to GameObject
    public void Init(SlugInfo slugInfo)
    {
        base.Init(slugInfo); // 父类，初始化name，血,蓝
        var res = slugInfo.Res;

        // Every slug starts facing right, with Motion.IsLookingAtTarget off.
        CurDirection = MSDirection.Right;
        Motion.IsLookingAtTarget = false;
        // LoadSkeletonAnimation split, for upper body
        if (res.SkeletonAnimationPath.Contains("_upper"))
        {
            // Example: "Slug_upper" loads the body from Slugs/Slug and the upper body from
            // Slugs/Slug_upper; Replace removes every occurrence of "_upper".
            var tempPath = res.SkeletonAnimationPath;
            LoadSkeletonAnimation("Slugs/", tempPath.Replace("_upper", string.Empty));
            LoadSkeletonUpperAnimation("Slugs/", res.SkeletonAnimationPath);
        }
        else
        {
            LoadSkeletonAnimation("Slugs/", res.SkeletonAnimationPath);
        }
        Preload();
        SetCollier(res.ColliderCenter, res.ColliderRadius, res.ColliderHeight);
        gameObject.name = Res.Name;

        // Without a Weapon bone, no weapon object is made and SlugWeaponSk stays null.
        SlugWeaponBone = FindBone("Weapon", MainModel, this.ModelList);
        if (SlugWeaponBone != null)
        {
            var go = Resource.Load("BasePrefabs/Weapon/" + Res.WeaponSkeleton); // "BasePrefabs/Weapon/5002-1"
            if (go != null)
            {
                SlugWeapon = UnityEngine.Object.Instantiate(go) as GameObject;
                if (SlugWeapon != null)
                {
                    SlugWeapon.transform.parent = this.transform;
                    SlugWeaponSk = SlugWeapon.GetComponentInChildren<SkeletonAnimation>();
                    SlugWeaponSkObj = SlugWeaponSk.gameObject; // 用于子弹方向调整
                    // SkillDirection is reparented under the weapon skeleton's object, so it
                    // follows the turn and flip that SetModelDirection applies to the weapon.
                    SkillDirection.parent = SlugWeaponSkObj.transform;
                    // The weapon is placed from the bone's position and the main model's scale;
                    // Update repeats this each frame so the weapon tracks the animation.
                    SlugWeapon.transform.localPosition = MSUtil.GetLocalPosByBone(SlugWeaponBone, SlugWeapon.transform.localPosition, MainModel.transform.localScale);
                }
            }
        }
        var level = MSUtil.GetSlugAttrByType(slugInfo.Res.SlugIndex, "level", false);
        // Int32.Parse throws if the level attribute is not an integer string.
        Level = Int32.Parse(level);
        Controller = this.gameObject.GetComponent<HeroController>();
        // A HeroController must be on this object, or this line throws.
        Controller.Unit = this;

        // The main skill is selected before assistants and AI are set up.
        SelectSkill(GetMainSkill());

        //初始化助手
        InitAssistant();
        // 初始化行为树
        InitAI();
    }

    public void InitAssistant()
    {
        // 根据技能中的AddBuff实例化Assistant
        for (int i = 0; i < Res.Skill.Length; i++)
        {
            var skill = GetSkill(Res.Skill[i]);
            if (skill != null && skill.Actions != null)
            {
                for (int j = 0; j < skill.Actions.Count; ++j)
                {
                    // Example: a skill whose actions are a hit and an AddBuff with buffID 7 leads
                    // to one CreateAssistantByBuffId(7) call.
                    if (skill.Actions[j].Res.id == SkillActionID.AddBuff)
                    {
                        CreateAssistantByBuffId(skill.Actions[j].Res.buffID);
                    }
                }
            }
        }
    }

    public void CreateAssistantByBuffId(int id)
    {
        var buff = BuffTable.Get(id);
        if (buff != null)
        {
            for (int i = 0; i < buff.actions.Count; ++i)
            {
                if (buff.actions[i].ID == BuffActionID.CallAssistant)
                {
                    //从表格中获取该人物的数据，这里可能AI将发生变化
                    var resAssistant = AssistantTable.Get((int)buff.actions[i].value);
                    if (resAssistant != null)
                    {
                        // The assistant comes from a Lua generator; the first return value is cast
                        // to GameObject, so anything else gives null and is skipped.
                        var assistant = LuaScriptMgr.Instance.CallLuaFunction("MSObjectGenerator.GenerateMSAssistantNew", resAssistant.ID, this)[0] as GameObject;
                        if (assistant != null)
                        {
                            AssistantObject _assistantObj = assistant.GetComponent<AssistantObject>();
                            _assistantObj.Owner = this;
                            _assistantsDic.Add(_assistantObj.ID, _assistantObj);
                            assistant.gameObject.SetActive(false);		//刚创建时，处于隐藏状态，不发挥作用
                        }
                    }
                }
            }
        }
    }

    public override void InitAI()
    {
        // PVP uses the PVP tree name, and every other game state uses AITreeName; the prefab is
        // instantiated before base.InitAI runs.
        if (InstanceManager.GetInstance.GameState == GameStateType.GamePVP)
        {
            behaviorAI = UnityEngine.Object.Instantiate(Resource.Load("AI/Prefabs/" + Res.PVPAITreeName)) as GameObject;
        }
        else
        {
            behaviorAI = UnityEngine.Object.Instantiate(Resource.Load("AI/Prefabs/" + Res.AITreeName)) as GameObject;
        }
        base.InitAI();
    }

    protected override void Update()
    {
        if (SlugWeapon != null && SlugWeaponBone != null)
        {
            SlugWeapon.transform.localPosition = MSUtil.GetLocalPosByBone(SlugWeaponBone, SlugWeapon.transform.localPosition, MainModel.transform.localScale);
        }
        base.Update();
    }

    // LoadSkeletonAnimation split, for upper body
    protected bool LoadSkeletonUpperAnimation(string defaultPath, string animationPath)
    {
        // Reading UpperModelList runs the tagged-child search when the cache is empty; with no
        // UpperModel child, nothing is loaded.
        if (UpperModelList.Count < 1)
        {
            return false;
        }

        // Only the first cached upper model gets the new data.
        SkeletonAnimation m_SkeletonAnimation = UpperModelList[0];
        if (m_SkeletonAnimation == null) return false;

        m_SkeletonAnimation._animationName = null;
        m_SkeletonAnimation.initialSkinName = m_skinName; // "S102"
        m_SkeletonAnimation.skeletonDataAsset = Resource.Load<SkeletonDataAsset>(defaultPath + animationPath);
        if (m_SkeletonAnimation.skeletonDataAsset == null)
        {
            return false;
        }

        m_SkeletonAnimation.Update();
        string aniNames = string.Empty;
        if (m_SkeletonAnimation.state != null)
        {
            for (int i = 0; i < m_SkeletonAnimation.state.Data.SkeletonData.Animations.Count; i++)
            {
                aniNames = m_SkeletonAnimation.state.Data.SkeletonData.Animations[i].Name;
            }
        }
        // Returns true once the data asset has loaded.
        return true;
    }

    private void UpdateModelDirection(MSDirection _direction)
    {
        // Left is tested first, so a value with both flags flips every model.
        if (MSDirectionExtensions.HasValue(_direction, MSDirection.Left) == true)
        {
            for (int i = 0; i < ModelList.Count; ++i)
            {
                if (ModelList[i].skeleton != null)
                {
                    ModelList[i].skeleton.FlipX = true;
                }
            }
        }
        else if (MSDirectionExtensions.HasValue(_direction, MSDirection.Right) == true)
        {
            for (int i = 0; i < ModelList.Count; ++i)
            {
                if (ModelList[i].skeleton != null)
                {
                    ModelList[i].skeleton.FlipX = false;
                }
            }
        }
    }

    private void SetStopCollider(ResHero resHero, bool loadAsset = false)
    {
        string returnResourcePath = "BasePrefabs/Enemy/";
        string returnResourceName = "MSStopCollider";
        GameObject shadowGo = null;
        // When loadAsset is true, Resource.Load is used; otherwise GResourceManager.Load loads the
        // same path.
        if (loadAsset)
        {
            shadowGo = Resource.Load(returnResourcePath + returnResourceName) as GameObject;
        }
        else
        {
            shadowGo = GResourceManager.Load(returnResourcePath + returnResourceName) as GameObject;
        }
        if (shadowGo != null)
        {
            GameObject go = UnityEngine.Object.Instantiate(shadowGo) as GameObject;
            go.transform.parent = this.gameObject.transform;
            go.name = shadowGo.name;
            BoxCollider collider = go.GetComponent<BoxCollider>();
            collider.center = ParseStringToVector3(resHero.ColliderCenter);
            // Example: radius 40 and height 120 give a box of 40 by 120 with zero depth, centred
            // at ColliderCenter parsed into a Vector3.
            collider.size = new Vector3(resHero.ColliderRadius, resHero.ColliderHeight, 0.0f);
        }
    }

    /// <summary>
    /// These overrides read Res directly, so they need unitInfo to hold a SlugInfo.
    /// </summary>
    public override string GetSkeletonAniPath()
    {
        return Res.SkeletonAnimationPath;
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

    public override bool IsManual()
    {
        // PVP slugs are not manual; slugs in every other state are.
        if (InstanceManager.GetInstance.GameState == GameStateType.GamePVP)
        {
            return false;
        }
        return true;
    }

    private void OnDestroy()
    {
        // Empties each upper skeleton and the cache when this object is destroyed.
        UpperClear();
    }

    public bool IsUpperModel
    {
        get
        {
            if (UpperModel != null && UpperModel.skeleton != null)
                return true;

            return false;
        }
    }

    public override SkeletonAnimation UpperModel
    {
        get
        {
            // When nothing is cached, the children are searched again, so with no tagged child the
            // search repeats on every access.
            if (_upperModelList.Count <= 0)
            {
                InitializeUppers();
            }

            if (_upperModelList.Count <= 0)
            {
                return null;
            }

            return _upperModelList[0];
        }
    }

    public List<SkeletonAnimation> UpperModelList
    {
        get
        {
            if (_upperModelList.Count <= 0)
            {
                InitializeUppers();
            }
            return _upperModelList;
        }
    }

    public void UpperClear()
    {
        for (int i = 0; i < _upperModelList.Count; ++i)
        {
            if (_upperModelList[i] != null)
            {
                _upperModelList[i].Clear();
            }
        }
        _upperModelList.Clear();
    }

    private void InitializeUppers()
    {
        SkeletonAnimation[] skeletons = GetComponentsInChildren<SkeletonAnimation>();
        for (int i = 0; i < skeletons.Length; ++i)
        {
            if (skeletons[i].CompareTag("UpperModel"))
            {
                // Inserting at 0 reverses discovery order: tagged children A then B give [B, A],
                // so UpperModel is the last one found.
                _upperModelList.Insert(0, skeletons[i]);
                // Each upper skeleton is initialised as it is cached.
                skeletons[i].Initialize();
            }
        }
    }

    public bool ChangeUpperModelAnimation(int trackIndex, string _aniName, bool _loop = false, bool _forcePlay = false)
    {
        if (UpperModel == null)
        {
            return false;
        }

        if (_aniName == null)
        {
            return false;
        }

        // Unless forced, nothing happens when UpperModel already shows this animation; only the
        // first model is compared, but every model with a state gets the change.
        if (_forcePlay == false && UpperModel.animationName == _aniName)
        {
            return false;
        }

        for (int i = 0; i < UpperModelList.Count; ++i)
        {
            if (UpperModelList[i].state != null)
            {
                UpperModelList[i].state.SetAnimation(trackIndex, _aniName, _loop);
            }
        }
        // Returns true even if no upper model had a state to change.
        return true;
    }

    protected override Bone BindWeaponBone()
    {
        // The fire point is the Weapon_Point1 bone of the weapon skeleton, not of the body.
        SlugFirePointBone = FindBone("Weapon_Point1", SlugWeaponSk, null);
        return SlugFirePointBone;
    }

    public override void SetModelDirection(MSDirection dir)
    {
        if (CastingSkill != null)
        {
            // A casting skill that does not allow turning blocks the whole direction change,
            // including the base call.
            if (!CastingSkill.Res.IsTurn)
                return;
        }
       
        base.SetModelDirection(dir);
        if (MSDirectionExtensions.HasValue(CurDirection, MSDirection.Left) == true)
        {
            if (UpperModel != null && UpperModel.skeleton != null)
            {
                UpperModel.skeleton.FlipX = true;
            }
            if (SlugWeaponSk != null && SlugWeaponSk.skeleton != null)
            {
                // When facing left, the weapon is mirrored vertically with a y scale of -1.
                SlugWeaponSk.transform.localScale = new Vector3(1f, -1f, 1f);

                var angle = SlugWeaponSk.transform.localRotation.eulerAngles.z; // [0-360]
                // eulerAngles.z lies in [0, 360), and the -0.1 bound gives a small tolerance
                // around zero. An angle pointing right is reflected: 30 becomes 150, and 300
                // becomes -120, which is the same as 240.
                if ((angle > 270 && angle < 360) || (angle >= -0.1 && angle < 90))
                {
                    SlugWeaponSk.transform.localRotation = Quaternion.Euler(0, 0, 180 - angle);
                }
            }
        }
        else if (MSDirectionExtensions.HasValue(CurDirection, MSDirection.Right) == true)
        {
            if (UpperModel != null && UpperModel.skeleton != null)
            {
                UpperModel.skeleton.FlipX = false;
            }
            if (SlugWeaponSk != null && SlugWeaponSk.skeleton != null)
            {
                SlugWeaponSk.transform.localScale = new Vector3(1f, 1f, 1f);
                // 射击时转身
                var angle = SlugWeaponSk.transform.localRotation.eulerAngles.z;
                // Turning back right undoes the reflection: 150 becomes 30.
                if (angle > 90 && angle < 270)
                {
                    SlugWeaponSk.transform.localRotation = Quaternion.Euler(0, 0, 180 - angle);
                }
            }
        }

        if(CastingSkill != null)
        {
            // Lets the casting skill reposition itself after the turn.
            CastingSkill.SetSkillPos();
        }
    }

    /// <summary>
    /// 当前助手是否正在攻击
    /// </summary>
    /// <returns></returns>
    public bool IsAssistantAttacking()
    {
        foreach (var item in _assistantsDic.Values)
        {
            // Returns true as soon as any assistant reports AttackIng, whether or not that
            // assistant is active.
            if (item.AttackIng == true)
            {
                return true;
            }
        }
        return false;
    }
}
