/*
 * Sets up an NPC from MSNPCInfo. Assigning Info names the owner, sets 1 HP, loads the Spine model
 * from "NPC/" and sizes the capsule colliders. It then sets up or removes the drop controller with
 * a max HP of 1 and applies the start direction. The search and targeting flags are stored on the
 * info object, and the animation names are read from it.
 */
using UnityEngine;





public class MSNPCData : MSGameObjectData, IActionAnimationInfo
{
    [SerializeField]
    private MSNPCInfo m_msNPCInfo;

    private int m_hp = 1;

    public MSNPCInfo Info
    {
        get
        {
            return m_msNPCInfo;
        }
        set
        {
            m_msNPCInfo = value;

            Owner.name = m_msNPCInfo.Name;
            // Reading Owner here resolves m_owner, which SetDropController reads directly further
            // down.
            Owner.ID = m_msNPCInfo.Id;

            // HP is reset to 1 before SetDropController, which receives it as the drop's max HP.
            m_hp = 1;

            LoadSkeletonAnimation("NPC/", m_msNPCInfo.SkeletonAnimationPath);

            SetCapsuleCollier(m_msNPCInfo.ColliderCenter, m_msNPCInfo.ColliderRadius, m_msNPCInfo.ColliderHeight,
                              m_msNPCInfo.ColliderDirection);

            //掉落物
            SetDropController(m_msNPCInfo.DropId, m_hp);
            Owner.CurDirection = m_msNPCInfo.StartDirection;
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

    public override float MoveSpeed
    {
        get
        {
            return m_msNPCInfo.MoveSpeed;
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether searches ignore this object.
    /// </summary>
    public override bool IgnoreSearch
    {
        get
        {
            // Info must be set first; both the getter and the setter go straight through to it.
            return Info.IgnoreSearch;
        }
        set
        {
            Info.IgnoreSearch = value;
        }
    }

    public override bool IgnoreTarget
    {
        get
        {
            return Info.IgnoreTarget;
        }
        set
        {
            Info.IgnoreTarget = value;
        }
    }


    public string StandAniName
    {
        get
        {
            return m_msNPCInfo.StandAniName;
        }
    }

    public string RepeatAniName
    {
        get
        {
            return m_msNPCInfo.RepeatAniName;
        }
    }

    public string RescuedAniName
    {
        get
        {
            return m_msNPCInfo.RescuedAniName;
        }
    }

    public int RescuedAniCount
    {
        get
        {
            return m_msNPCInfo.RescuedAniCount;
        }
    }
}
