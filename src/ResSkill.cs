/*
 * Holds one skill's configuration and turns several of its text fields into arrays and objects
 * when their properties are set. The '|'-separated text fills passiveBuffIDs, rangeArgs,
 * triggerCounts, triggerDelays, triggerIntervals, skillDieEffects and triggerSounds. SkillActions
 * builds one ResSkillAction per '|' piece; each action parses its own space-separated arguments
 * and keeps a reference back to this skill. SetPoint and SkillOffset produce Vector3 values from
 * x_y_z triples, and GetTriggerSoundGroupName and GetTriggerSoundFileName read triggerSounds
 * entries split on '&'. The derived members change only when these setters run.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ResSkill
{
    [SerializeField]
    private int id;
    [SerializeField]
    private string name;
    [SerializeField]
    private string gmToolname;
    [SerializeField]
    private string icon;
    [SerializeField]
    private int thumbnail;

    [SerializeField]
    private string desc;
    [SerializeField]
    private string descInGame;
    [SerializeField]
    private int maxLevel;

    [SerializeField]
    private string aniType;
    // 技能与角色所绑定的buff list 通过表创建 以|分隔 []
    [SerializeField]
    private string passiveBuffIDString;
    /// <summary>
    /// Derived by the PassiveBuffID setter. It has no initializer, unlike triggerCounts and the
    /// arrays beside it.
    /// </summary>
    public int[] passiveBuffIDs;

    #region 施放目标以及作用
    [SerializeField]
    private TargetMode targetMode;
    [SerializeField]
    private string skillActions;
    #endregion

    #region 技能走位
    [SerializeField]
    private int criticalChance;
    [SerializeField]
    private float criticalFactor;
    [SerializeField]
    private int distanceMin;
    [SerializeField]
    private int distanceMax;
    [SerializeField]
    private int distanceMaxAdd;
    [SerializeField]
    private string range;
    /// <summary>
    /// Derived by the Range setter.
    /// </summary>
    public int[] rangeArgs;
    [SerializeField]
    private int radiusAdd;
    #endregion

    #region 技能负面
    [SerializeField]
    private int cdTime;
    [SerializeField]
    private int cdTimeAdd;
    [SerializeField]
    private int reloadTime;
    [SerializeField]
    private int reloadTimeAdd;
    [SerializeField]
    private int duration;
    [SerializeField]
    private int durationAdd;
    [SerializeField]
    private int maxAmmo;
    [SerializeField]
    private int maxAmmoAdd;
    #endregion

    #region 技能采样
    [SerializeField]
    private int damageRandPer;
    [SerializeField]
    private string triggerCountString;
    [SerializeField]
    private string triggerDelayString;
    [SerializeField]
    private string triggerIntervalString;
    [SerializeField]
    private int bulletSpeed;
    /// <summary>
    /// Starts at -1 when no bullet id is supplied, unlike the other int fields, which start at 0.
    /// </summary>
    [SerializeField]
    private int bulletID = -1;
    [SerializeField]
    private string castPointName;
    [SerializeField]
    private int defaultAngle;
    [SerializeField]
    private int castAngle;
    [SerializeField]
    private bool needShake;
    #endregion

    #region 技能特效动作
    [SerializeField]
    private int directingEffect;
    [SerializeField]
    private int castEffect;
    [SerializeField]
    private int triggerEffect;
    [SerializeField]
    private int targetEffect;
    [SerializeField]
    private int aoeTargetEffect;
    [SerializeField]
    private int targetCritEffect;
    #endregion

    #region 技能音效
    [SerializeField]
    private string castSound;
    [SerializeField]
    private string triggerSound;
    /// <summary>
    /// One entry per '|' piece of triggerSound, built by the TriggerSound setter and read by index
    /// in the trigger sound helpers.
    /// </summary>
    public string[] triggerSounds;
    [SerializeField]
    private string targetSound;
    #endregion

    #region 技能死亡 

    [SerializeField]
    private string skillDieSkeleton;
    [SerializeField]
    private string skillDieAni;
    [SerializeField]
    private string skillDieEffect;
    /// <summary>
    /// Derived by the SkillDieEffect setter.
    /// </summary>
    public int[] skillDieEffects;
    #endregion
    /// <summary>
    /// Defaults to 1.0 rather than 0 when the source gives no value.
    /// </summary>
    [SerializeField]
    private float aniRatio = 1.0f;
    [SerializeField]
    private string floodCameraEffect;
    [SerializeField]
    private string floodStartEffect;
    [SerializeField]
    private string floodEndEffect;
    
    [SerializeField]
    private int displayorder;
    /// <summary>
    /// Defaults to DieType.Gun when the source gives no value.
    /// </summary>
    [SerializeField]
    private DieType dieType = DieType.Gun;
    [SerializeField]
    private bool isMove;
    [SerializeField]
    private bool isTurn;
    [SerializeField]
    private bool isJump;
    [SerializeField]
    private bool isAttack;
    [SerializeField]
    private bool isSkill;
    [SerializeField]
    private bool isPlace;
    [SerializeField]
    private bool isAction;
    /// <summary>
    /// setPoint and isOrder have no SerializeField, so Unity does not save them. setPoints is
    /// public and is saved, but only the SetPoint setter rebuilds it.
    /// </summary>
    private string setPoint;
    public List<Vector3> setPoints = new List<Vector3>();
    private bool isOrder;
    /// <summary>
    /// Derived by the SkillOffset setter.
    /// </summary>
    public Vector3 SkillOffsetVec;
    [SerializeField]
    private string skillOffset;
    [SerializeField]
    private string bulletPosition;
    [SerializeField]
    private int attackTime;

    #region Accessors
    public int ID
    {
        get
        {
            return id;
        }
        set
        {
            id = value;
        }
    }

    public string Name
    {
        get
        {
            return name;
        }
        set
        {
            name = value;
        }
    }

    public string GMToolname
    {
        get
        {
            return gmToolname;
        }
        set
        {
            gmToolname=value;
        }
    }

    public string Icon
    {
        get
        {
            return icon;
        }
        set
        {
            icon = value;
        }
    }

    public int Thumbnail
    {
        get
        {
            return thumbnail;
        }
        set
        {
            thumbnail = value;
        }
    }

    public string Desc
    {
        get
        {
            return desc;
        }
        set
        {
            desc = value;
        }
    }

    public string DescInGame
    {
        get
        {
            return descInGame;
        }
        set
        {
            descInGame = value;
        }
    }

    public int MaxLevel
    {
        get
        {
            return maxLevel;
        }
        set
        {
            maxLevel = value;
        }
    }


    public string AniType
    {
        get
        {
            return aniType;
        }
        set
        {
            aniType = value;
        }
    }

    public string PassiveBuffID
    {
        get
        {
            return passiveBuffIDString;
        }
        set
        {
            // The text is passed with '|' to MSUtil.SplitString2Int32s, and the resulting array
            // then goes to MSUtil.InitValues. The trigger string setters below follow the same two
            // steps.
            passiveBuffIDString = value;
            passiveBuffIDs = MSUtil.SplitString2Int32s(passiveBuffIDString, '|');
            MSUtil.InitValues(passiveBuffIDs);
        }
    }

    public TargetMode TargetMode
    {
        get
        {
            return targetMode;
        }
        set
        {
            targetMode = value;
        }
    }

    public string SkillActions
    {
        get
        {
            return skillActions;
        }
        set
        {
            // Each assignment appends new actions through InitActions without clearing the list
            // first, so assigning the same text twice leaves every action in it twice.
            skillActions = value;
            InitActions(skillActions);
        }
    }

    public int CriticalChance
    {
        get
        {
            return criticalChance;
        }
        set
        {
            criticalChance = value;
        }
    }

    public float CriticalFactor
    {
        get
        {
            return criticalFactor;
        }
        set
        {
            criticalFactor = value;
        }
    }

    public int DistanceMin
    {
        get
        {
            return distanceMin;
        }
        set
        {
            distanceMin = value;
        }
    }

    public int DistanceMax
    {
        get
        {
            return distanceMax;
        }
        set
        {
            distanceMax = value;
        }
    }
    public int DistanceMaxAdd
    {
        get
        {
            return distanceMaxAdd;
        }
        set
        {
            distanceMaxAdd = value;
        }
    }
    public string Range
    {
        get
        {
            return range;
        }
        set
        {
            range = value;
            // Unlike PassiveBuffID and the trigger strings, the split result is stored without a
            // MSUtil.InitValues call.
            rangeArgs = MSUtil.SplitString2Int32s(range, '|');
        }
    }

    public int RadiusAdd
    {
        get
        {
            return radiusAdd;
        }
        set
        {
            radiusAdd = value;
        }
    }

    public int CDTime
    {
        get
        {
            return cdTime;
        }
        set
        {
            cdTime = value;
        }
    }
    public int CDTimeAdd
    {
        get
        {
            return cdTimeAdd;
        }
        set
        {
            cdTimeAdd = value;
        }
    }

    public int ReloadTime
    {
        get
        {
            return reloadTime;
        }
        set
        {
            reloadTime = value;
        }
    }

    public int ReloadTimeAdd
    {
        get
        {
            return reloadTimeAdd;
        }
        set
        {
            reloadTimeAdd = value;
        }
    }

    public int Duration
    {
        get
        {
            return duration;
        }
        set
        {
            duration = value;
        }
    }
    public int DurationAdd
    {
        get
        {
            return durationAdd;
        }
        set
        {
            durationAdd = value;
        }
    }

    public int MaxAmmo
    {
        get
        {
            return maxAmmo;
        }
        set
        {
            maxAmmo = value;
        }
    }

    public int MaxAmmoAdd
    {
        get
        {
            return maxAmmoAdd;
        }
        set
        {
            maxAmmoAdd = value;
        }
    }

    public int DamageRandPer
    {
        get
        {
            return damageRandPer;
        }
        set
        {
            damageRandPer = value;
        }
    }

    public int BulletID
    {
        get
        {
            return bulletID;
        }
        set
        {
            bulletID = value;
        }
    }

    public string TriggerCountString
    {
        get
        {
            return triggerCountString;
        }
        set
        {
            triggerCountString = value;
            // After the same split and InitValues steps, every count of zero or less is raised to
            // 1, so a parsed array of {0, 3, -2} becomes {1, 3, 1}. The null check guards against
            // a null result from the split.
            triggerCounts = MSUtil.SplitString2Int32s(triggerCountString, '|');
            MSUtil.InitValues(triggerCounts);

            if (triggerCounts != null && triggerCounts.Length > 0) {
                for (int i = 0; i < triggerCounts.Length; i++) {
                    if (triggerCounts[i] <= 0) {
                        triggerCounts[i] = 1;
                    }
                }
            }
        }
    }

    public string TriggerDelayString
    {
        get
        {
            return triggerDelayString;
        }
        set
        {
            triggerDelayString = value;
            // Delays are stored as parsed; no lower bound is applied, unlike triggerCounts.
            triggerDelays = MSUtil.SplitString2Int32s(triggerDelayString, '|');
            MSUtil.InitValues(triggerDelays);
        }
    }

    public string TriggerIntervalString
    {
        get
        {
            return triggerIntervalString;
        }
        set
        {
            triggerIntervalString = value;
            triggerIntervals = MSUtil.SplitString2Int32s(triggerIntervalString, '|');
            MSUtil.InitValues(triggerIntervals);
        }
    }

    /// <summary>
    /// These defaults apply until the trigger string setters run: one trigger with count 1, and a
    /// single delay and interval of 0.
    /// </summary>
    public int[] triggerCounts = { 1 };
    public int[] triggerDelays = new int[1];
    public int[] triggerIntervals = new int[1];

    public int BulletSpeed
    {
        get
        {
            return bulletSpeed;
        }
        set
        {
            bulletSpeed = value;
        }
    }

    public string CastPointName
    {
        get
        {
            return castPointName;
        }
        set
        {
            castPointName = value;
        }
    }

    public int DefaultAngle
    {
        get
        {
            return defaultAngle;
        }
        set
        {
            defaultAngle = value;
        }
    }

    public int CastAngle
    {
        get
        {
            return castAngle;
        }
        set
        {
            castAngle = value;
        }
    }

    public bool NeedShake
    {
        get
        {
            return needShake;
        }
        set
        {
            needShake = value;
        }
    }

    public int DirectingEffect
    {
        get
        {
            return directingEffect;
        }
        set
        {
            directingEffect = value;
        }
    }

    public int CastEffect
    {
        get
        {
            return castEffect;
        }
        set
        {
            castEffect = value;
        }
    }

    public int TriggerEffect
    {
        get
        {
            return triggerEffect;
        }
        set
        {
            triggerEffect = value;
        }
    }

    public int TargetEffect
    {
        get
        {
            return targetEffect;
        }
        set
        {
            targetEffect = value;
        }
    }
    public int AOETargetEffect
    {
        get
        {
            return aoeTargetEffect;
        }
        set
        {
            aoeTargetEffect = value;
        }
    }

    public int TargetCritEffect
    {
        get
        {
            return targetCritEffect;
        }
        set
        {
            targetCritEffect = value;
        }
    }

    public string CastSound
    {
        get
        {
            return castSound;
        }
        set
        {
            castSound = value;
        }
    }

    public string TriggerSound
    {
        get
        {
            return triggerSound;
        }
        set
        {
            triggerSound = value;
            // The text is split on '|' with no empty check, so an empty text gives one empty entry
            // and a null text throws at Split. The helpers below read each entry either as a lone
            // file name or as group&file.
            triggerSounds = triggerSound.Split('|');

        }
    }

    public string TargetSound
    {
        get
        {
            return targetSound;
        }
        set
        {
            targetSound = value;
        }
    }

  	public string SkillDieSkeleton
    {
        get
        {
            return skillDieSkeleton;
        }
        set
        {
            skillDieSkeleton = value;
        }
    }

    public string SkillDieAni
    {
        get
        {
            return skillDieAni;
        }
        set
        {
            skillDieAni = value;
        }
    }

    public string SkillDieEffect
    {
        get
        {
            return skillDieEffect;
        }
        set
        {
            skillDieEffect = value;
            // The text is passed with '|' to MSUtil.SplitString2Int32s to get effect ids; as with
            // Range, no InitValues call follows.
            skillDieEffects = MSUtil.SplitString2Int32s(skillDieEffect, '|');
        }
    }
    public float AniRatio
    {
        get
        {
            return aniRatio;
        }
        set
        {
            aniRatio = value;
        }
    }

    public string FloodCameraEffect
    {
        get
        {
            return floodCameraEffect;
        }
        set
        {
            floodCameraEffect = value;
        }
    }

    public string FloodStartEffect
    {
        get
        {
            return floodStartEffect;
        }
        set
        {
            floodStartEffect = value;
        }
    }

    public string FloodEndEffect
    {
        get
        {
            return floodEndEffect;
        }
        set
        {
            floodEndEffect = value;
        }
    }

    public int Displayorder
    {
        get
        {
            return displayorder;
        }
        set
        {
            displayorder = value;
        }
    }

    public DieType DieType
    {
        get
        {
            return dieType;
        }
        set
        {
            dieType = value;
        }
    }

    public bool IsMove
    {
        get
        {
            return isMove;
        }
        set
        {
            isMove = value;
        }
    }

    public bool IsTurn
    {
        get
        {
            return isTurn;
        }
        set
        {
            isTurn = value;
        }
    }

    public bool IsJump
    {
        get
        {
            return isJump;
        }
        set
        {
            isJump = value;
        }
    }

    public bool IsAttack
    {
        get
        {
            return isAttack;
        }
        set
        {
            isAttack = value;
        }
    }

    public bool IsSkill
    {
        get
        {
            return isSkill;
        }
        set
        {
            isSkill = value;
        }
    }

    public bool IsPlace
    {
        get
        {
            return isPlace;
        }
        set
        {
            isPlace = value;
        }
    }

    public bool IsAction
    {
        get
        {
            return isAction;
        }
        set
        {
            isAction = value;
        }
    }
    public List<ResSkillAction> actions = new List<ResSkillAction>();

    /// <summary>
    /// Every '|' piece, empty ones included, becomes a new ResSkillAction that is appended to
    /// actions, and the bool that Init returns is ignored. An empty datas gives one piece, so one
    /// action is added with its id left at SkillActionID.Max. "A|B" adds two actions, parsed from A
    /// and from B. A null datas throws at Split.
    /// </summary>
    public void InitActions(string datas)
    {
        string[] subRes = datas.Split('|');
        if (subRes.Length == 0)
        {
            return;
        }

        ResSkillAction action = null;
        for (int i = 0; i < subRes.Length; ++i)
        {
            action = new ResSkillAction();
            // Init stores this skill in the action before parsing, so each action can reach its
            // owning skill even when its text is empty.
            action.Init(this, subRes[i]);
            actions.Add(action);
        }
    }

    public string SetPoint
    {
        get
        {
            return setPoint;
        }
        set
        {
            setPoint = value;
            // Same parsing as the bullet path points. The list is recreated if null and then
            // cleared; each '|' piece that is exactly three '_'-separated integers becomes a
            // point, and any other piece becomes Vector3.zero. "1_2_3|bad" gives (1,2,3) and
            // (0,0,0).
            if (setPoints == null)
            {
                setPoints = new List<Vector3>();
            }
            setPoints.Clear();
            if (!string.IsNullOrEmpty(setPoint))
            {
                string[] points = setPoint.Split('|');
                for (int i = 0; i < points.Length; i++)
                {
                    string[] point = points[i].Split('_');
                    if (point.Length != 3)
                    {
                        setPoints.Add(Vector3.zero);
                    }
                    else
                    {
                        setPoints.Add(new Vector3(int.Parse(point[0]), int.Parse(point[1]), int.Parse(point[2])));
                    }
                }
            }
        }
    }

    public bool IsOrder
    {
        get
        {
            return isOrder;
        }
        set
        {
            isOrder = value;
        }
    }
    public string SkillOffset
    {
        get
        {
            return skillOffset;
        }
        set
        {
            skillOffset = value;
            // Three '_'-separated integers become SkillOffsetVec as they are. Any other part count
            // gives Vector3.zero, non-integer parts make int.Parse throw, and a null text throws
            // at Split.
            string[] offset = skillOffset.Split('_');
            if (offset.Length != 3)
            {
                SkillOffsetVec = Vector3.zero;
            }
            else
            {
                SkillOffsetVec = new Vector3(int.Parse(offset[0]), int.Parse(offset[1]), int.Parse(offset[2]));
            }
        }
    }
    /// <summary>
    /// Stored as text only; unlike SkillOffset, no vector is derived from it.
    /// </summary>
    public string BulletPosition
    {
        get
        {
            return bulletPosition;
        }
        set
        {
            bulletPosition = value;
        }
    }
    public int AttackTime
    {
        get
        {
            return attackTime;
        }
        set
        {
            attackTime = value;
        }
    }
    #endregion

#region 辅助函数
    // Get sound groupname for specific trigger index
    public string GetTriggerSoundGroupName(int index)
    {
        // The index is bounded by triggerCounts.Length, so for any index that passes,
        // triggerSounds must also have that entry or the read throws IndexOutOfRangeException. A
        // negative index passes the check and then fails the same way, and the read throws
        // NullReferenceException if TriggerSound was never set. For "grp&file" the result is
        // "grp"; an entry without '&', or an empty entry, returns null.
        if (index < triggerCounts.Length)
        {
            string triggerSoundsString = triggerSounds[index];
            if (!string.IsNullOrEmpty(triggerSoundsString))
            {
                string[] str = triggerSoundsString.Split('&');
                if (str != null && str.Length >= 2)
                {
                    return str[0];
                }
            }
        }
        return null;
    }

    // Get sound file name for specific trigger index
    public string GetTriggerSoundFileName(int index)
    {
        // Uses the same bound as the group lookup. "grp&file" returns "file", and a single name
        // such as "file" is returned whole because it has no group part.
        if (index < triggerCounts.Length)
        {
            string triggerSoundsString = triggerSounds[index];
            if (!string.IsNullOrEmpty(triggerSoundsString))
            {
                string[] str = triggerSoundsString.Split('&');
                if (str != null && str.Length >= 2)
                {
                    return str[1];
                }
                else if (str.Length == 1)
                {
                    return str[0];
                }
            }
        }
        return null;
    }
#endregion
}

/// <summary>
/// One parsed skill action. Init fills id and targetType from the first two space-separated tokens,
/// then sets only the fields that belong to that id; all other fields keep their defaults.
/// </summary>
public class ResSkillAction
{
    public ResSkill resSkill;
    /// <summary>
    /// Stays SkillActionID.Max when Init receives an empty text, because Init returns before any
    /// parsing in that case.
    /// </summary>
    public SkillActionID id = SkillActionID.Max;
    public TargetType targetType;

    public int value;
    public int valueAdd;
    /// <summary>
    /// buffID and buffLevel start at -1. Only AddBuff sets both; RemoveBuff sets buffID alone.
    /// </summary>
    public int buffID = -1;
    public int buffLevel = -1;
    public int prob;

    public int addBombNum;
    public int addScoreNum;
    /// <summary>
    /// Stays zero unless a Jump action has at least four tokens.
    /// </summary>
    public Vector2 jumpSpeed = Vector2.zero;

    public int assistantId;
    public int assistantNum;
    public int assistantHpRation;
    public int OffSetX;
    public int OffSetY;
    public int TriggerSkillID;

    public bool Init(ResSkill resSkill , string data)
    {
        this.resSkill = resSkill;
        // An empty text returns true with only resSkill set; a null text throws at this check.
        if (data.Length == 0)
        {
            return true;
        }
        // Tokens must be separated by single spaces. Two spaces in a row produce an empty token,
        // which shifts every later argument by one position.
        string[] subRes = data.Split(' ');
        if (subRes.Length == 0)
        {
            return false;
        }
        // The first token must be a SkillActionID member name. A second token is required: text
        // with only one token throws IndexOutOfRangeException at subRes[1].
        id = (SkillActionID)System.Enum.Parse(typeof(SkillActionID), subRes[0]);
        string[] subTar = subRes[1].Split('&');
        if (subTar.Length == 0)
        {
            return false;
        }
        // Target names joined by '&' are ORed into targetType, so "A&B" selects both flags. Each
        // name must parse as a TargetType member.
        for (int i = 0; i < subTar.Length; ++i)
        {
            targetType |= (TargetType)System.Enum.Parse(typeof(TargetType), subTar[i]);
        }
        // The remaining tokens are read by position for each id. For "AddBuff T 101 2 50", with T
        // a TargetType name, buffID is 101, buffLevel is 2 and prob is 50. Ids not listed here
        // keep only id and targetType, and a listed id with too few tokens throws
        // IndexOutOfRangeException.
        switch (id)
        {
            case SkillActionID.BeatBack:
                {
                    OffSetX = System.Convert.ToInt32(subRes[2]);
                    OffSetY = System.Convert.ToInt32(subRes[3]);
                    break;
                }
            case SkillActionID.TriggerSkill:
                {
                    TriggerSkillID = System.Convert.ToInt32(subRes[2]);
                    OffSetX = System.Convert.ToInt32(subRes[3]);
                    OffSetY = System.Convert.ToInt32(subRes[4]);
                    break;
                }
            case SkillActionID.HP:
            // HP and Hate share the same value and valueAdd layout.
            case SkillActionID.Hate:
                {
                    value = System.Convert.ToInt32(subRes[2]);
                    valueAdd = System.Convert.ToInt32(subRes[3]);
                    break;
                }
            case SkillActionID.AddBuff:
                {
                    buffID = System.Convert.ToInt32(subRes[2]);
                    buffLevel = System.Convert.ToInt32(subRes[3]);
                    prob = System.Convert.ToInt32(subRes[4]);
                    break;
                }
            case SkillActionID.RemoveBuff:
                {
                    buffID = System.Convert.ToInt32(subRes[2]);
                    prob = System.Convert.ToInt32(subRes[3]);
                    break;
                }
            case SkillActionID.AddScore:
                {
                    addScoreNum = System.Convert.ToInt32(subRes[2]);
                    break;
                }
            case SkillActionID.AddBombNum:
                {
                    addBombNum = System.Convert.ToInt32(subRes[2]);
                    break;
                }
            case SkillActionID.Jump:
                {
                    jumpSpeed = Vector2.zero;
                    // Both speeds are read only when tokens 2 and 3 exist. With fewer tokens,
                    // jumpSpeed stays zero instead of throwing, unlike the other cases.
                    if (subRes.Length > 3)
                    {
                        jumpSpeed.x = float.Parse(subRes[2]);
                        jumpSpeed.y = float.Parse(subRes[3]);
                    }
                    break;
                }
            case SkillActionID.Summon:
                {
                    // Summon uses int.Parse instead of Convert.ToInt32; both throw FormatException
                    // on non-numeric text.
                    assistantId = int.Parse(subRes[2]);
                    assistantNum = int.Parse(subRes[3]);
                    assistantHpRation = int.Parse(subRes[4]);
                    break;
                }
        }
        return true;
    }
}
