/*
 * Builds a lift from MSLiftInfo. Assigning Info names the owner, sets 1 HP, loads the Spine model
 * from "Object/" and sizes the stepping-stone and trigger boxes. It then places the slope faces
 * and fall blockers from the stepping-stone box, and finally passes the input and output types to
 * a LiftController and calls its InitEnableBlockFall. The order matters, because the helper
 * colliders are derived from the stepping-stone size and center that were set just before.
 */
using System;

using UnityEngine;





public class MSLiftData : MSGameObjectData
{
    //备忘：修改碰撞体对象路径时，在这修改对应值
    private const string c_steppingStoneCollider = "SteppingStoneCollider";
    private const string c_triggerCollider = "TriggerCollider";
    private const string c_leftBlockFallCollider = "LeftBlockFallCollider";
    private const string c_rightBlockFallCollider = "RightBlockFallCollider";
    private const string c_leftSlopeFace = "LeftSlopeFace";
    private const string c_rightSlopeFace = "RightSlopeFace";

    [SerializeField]
    private MSLiftInfo m_msLiftInfo;


    private int m_hp = 1;

    public MSLiftInfo Info
    {
        get
        {
            return m_msLiftInfo;
        }
        set
        {
            m_msLiftInfo = value;

            Owner.name = m_msLiftInfo.name;
            Owner.ID = m_msLiftInfo.id;

            m_hp = 1;

            LoadSkeletonAnimation("Object/", m_msLiftInfo.skeletonAnimationPath);

            SetUpBoxColliders();

            LiftController lift = gameObject.GetComponentInChildren<LiftController>();
            if (lift != null)
            {
                lift.InPutType = m_msLiftInfo.InPutType;
                lift.OutPutType = m_msLiftInfo.OutPutType;
                lift.InitEnableBlockFall();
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

    /// <summary>
    /// Gets a value indicating whether searches ignore this object.
    /// </summary>
    public override bool IgnoreSearch
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// Reads the cost from Info, so Info must be assigned first.
    /// </summary>
    public override int Cost
    {
        get
        {
            return Info.cost;
        }
    }

    /// <summary>
    /// Slope faces and fall blockers are placed only when the stepping-stone collider exists; the
    /// trigger box is set up independently of it.
    /// </summary>
    private void SetUpBoxColliders()
    {
        BoxCollider steppingStoneCollider = GetBoxCollider(gameObject, c_steppingStoneCollider);

        if (steppingStoneCollider != null)
        {
            steppingStoneCollider.center = ParseStringToVector3(m_msLiftInfo.steppingStoneColliderCenter);
            steppingStoneCollider.size = ParseStringToVector3(m_msLiftInfo.steppingStoneColliderBoxSize);

            SetUpSlopeFaceBox(steppingStoneCollider);
            SetUpBlockFallBox(steppingStoneCollider);
        }

        BoxCollider triggerCollider = GetBoxCollider(gameObject, c_triggerCollider);

        if (triggerCollider != null)
        {
            triggerCollider.center = ParseStringToVector3(m_msLiftInfo.triggerColliderCenter);
            triggerCollider.size = ParseStringToVector3(m_msLiftInfo.triggerColliderBoxSize);
        }
    }

    /// <summary>
    /// Places the left and right slope faces at the stepping stone's upper corners in local space,
    /// keeping their z: size (4, 1, 2) gives (-2, 0.5, z) and (2, 0.5, z). The collider's center is
    /// not added, and the faces are looked up under the stepping-stone object.
    /// </summary>
    private void SetUpSlopeFaceBox(BoxCollider _steppingStoneCollider)
    {
        BoxCollider leftSlopeFaceBox = GetBoxCollider(_steppingStoneCollider.gameObject, c_leftSlopeFace);
        if (leftSlopeFaceBox != null)
        {
            leftSlopeFaceBox.transform.localPosition = new Vector3(-_steppingStoneCollider.size.x * 0.5f, _steppingStoneCollider.size.y * 0.5f,
                                                                   leftSlopeFaceBox.transform.localPosition.z);
        }

        BoxCollider rightSlopeFaceBox = GetBoxCollider(_steppingStoneCollider.gameObject, c_rightSlopeFace);
        if (rightSlopeFaceBox != null)
        {
            rightSlopeFaceBox.transform.localPosition = new Vector3(_steppingStoneCollider.size.x * 0.5f, _steppingStoneCollider.size.y * 0.5f,
                                                                    rightSlopeFaceBox.transform.localPosition.z);
        }
    }

    /// <summary>
    /// Centers the fall blockers on the stepping stone's left and right edges along x, keeping
    /// their y and z: a center x of 0.5 with width 4 gives -1.5 and 2.5. These blockers are looked
    /// up under the lift root, not under the stepping stone.
    /// </summary>
    private void SetUpBlockFallBox(BoxCollider _centerBox)
    {
        BoxCollider leftBlockFallBox = GetBoxCollider(gameObject, c_leftBlockFallCollider);
        if (leftBlockFallBox != null)
        {
            leftBlockFallBox.center = new Vector3(_centerBox.center.x - _centerBox.size.x * 0.5f, leftBlockFallBox.center.y, leftBlockFallBox.center.z);
        }

        BoxCollider rightBlockFallBox = GetBoxCollider(gameObject, c_rightBlockFallCollider);
        if (rightBlockFallBox != null)
        {
            rightBlockFallBox.center = new Vector3(_centerBox.center.x + _centerBox.size.x * 0.5f, rightBlockFallBox.center.y, rightBlockFallBox.center.z);
        }
    }

    /// <summary>
    /// Finds a child transform by name and returns its BoxCollider, or null when the child is
    /// missing.
    /// </summary>
    private BoxCollider GetBoxCollider(GameObject _subject, string _gameObjectName)
    {
        Transform findTransform = _subject.transform.FindChild(_gameObjectName);

        if (findTransform != null)
        {
            return findTransform.GetComponent<BoxCollider>();
        }

        return null;
    }
}
