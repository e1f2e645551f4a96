/*
 * Holds one visual effect's configuration behind plain get/set pairs: an id, a name, spawn depth
 * and offsets, owner timing and screen-shake values, an anchor choice and a hit block name. No
 * setter transforms its value. Unity saves only the private fields marked SerializeField.
 */
using UnityEngine;

[System.Serializable]
public class ResEffect
{
    [SerializeField]
    private int id;
    [SerializeField]
    private string effectDes;
    [SerializeField]
    private string name;
    [SerializeField]
    private bool isForceDepth;
    [SerializeField]
    private float spawnDepth;
    [SerializeField]
    private float offSetX;
    [SerializeField]
    private float offSetY;
    [SerializeField]
    private int ownerDyeingTime;//近战被击时间
    [SerializeField]
    private int ownerShakingTime;//震屏持续时间
    [SerializeField]
    private int ownerShakingRange;//震屏幅度
    /// <summary>
    /// Each member carries an explicit number, so a stored integer maps to the same member even if
    /// the list is reordered. An integer outside 0 to 5 can still be cast in, and it matches no
    /// named member.
    /// </summary>
    public enum AnchorTarget {
        None = 0,
        Center = 1,
        Weapon = 2,
        Foot = 3,
        Hit = 4,
        Max = 5,
    }
    [SerializeField]
    private AnchorTarget anchorTarget;
    [SerializeField]
    private string hitBlockName;//击中的block
    [SerializeField]
    private bool isMove;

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

    public string EffectDes
    {
        get
        {
            return effectDes;
        }
        set
        {
            effectDes = value;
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

    public bool IsForceDepth
    {
        get
        {
            return isForceDepth;
        }
        set
        {
            isForceDepth = value;
        }
    }

    public float SpawnDepth
    {
        get
        {
            return spawnDepth;
        }
        set
        {
            spawnDepth = value;
        }
    }

    public float OffSetX
    {
        get
        {
            return offSetX;
        }
        set
        {
            offSetX = value;
        }
    }

    public float OffSetY
    {
        get
        {
            return offSetY;
        }
        set
        {
            offSetY = value;
        }
    }
    public int OwnerDyeingTime
    {
        get
        {
            return ownerDyeingTime;
        }
        set
        {
            ownerDyeingTime = value;
        }
    }

    public int OwnerShakingTime
    {
        get
        {
            return ownerShakingTime;
        }
        set
        {
            ownerShakingTime = value;
        }
    }

    public int OwnerShakingRange
    {
        get
        {
            return ownerShakingRange;
        }
        set
        {
            ownerShakingRange = value;
        }
    }
    /// <summary>
    /// The property cannot be named AnchorTarget, because the nested enum already uses that member
    /// name inside this class.
    /// </summary>
    public AnchorTarget AnchorTargetType
    {
        get
        {
            return anchorTarget;
        }
        set
        {
            anchorTarget = value;
        }
    }

    public string HitBlockName
    {
        get
        {
            return hitBlockName;
        }
        set
        {
            hitBlockName = value;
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
    #endregion
}
