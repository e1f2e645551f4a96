/*
 * A standalone MonoBehaviour that flips the owner's main skeleton, and the upper skeleton for
 * SlugObject owners, toward the target or the stored direction. It keeps the Left and Right bits
 * of CurDirection in step with the skeletons. The owner is an MSUnitObject found lazily on the
 * same GameObject. While the owner is dead, Update keeps re-applying CurDirection. Otherwise it
 * faces the target unless manual or current-direction mode is on, and optionally re-applies
 * CurDirection afterwards. LookAt by position does nothing in PVP. A static helper spawns named
 * effects.
 */
using UnityEngine;

public class UpdateLeftRightDirectionNew : MonoBehaviour
{
    [SerializeField] private bool m_lookAtTarget = true;
    [SerializeField] private bool m_lookTowardMyDirection = false;

    private SkeletonAnimation m_skeletonAnim;
    
    private bool isCurDirection = false;
    public bool manualDirection = false;

    private SkeletonAnimation OwnerModel
    {
        get { return m_skeletonAnim ?? (m_skeletonAnim = Owner.MainModel); }
    }
    
    private SkeletonAnimation UpperModel
    {
        get
        {
            // Only SlugObject owners supply an upper model. For other owners the upper flips are
            // skipped.
            if (Owner as SlugObject)
            {
                return ((SlugObject) Owner).UpperModel;
            }
            return null;
        }
    }

    public bool IsLookingAtTarget
    {
        set
        {
            if (value == false)
            {
                // When this is switched off, the owner faces the target once and then takes
                // whatever CurDirection that produced.
                LookAtTarget();
                LookAt(Owner.CurDirection);
            }
            m_lookAtTarget = value;
        }
        get { return m_lookAtTarget; }
    }

    public bool IsCurDirection
    {
        set { isCurDirection = value; }
        get { return isCurDirection; }
    }

    public bool IsLookTowardMyDirection
    {
        set { m_lookTowardMyDirection = value; }
        get { return m_lookTowardMyDirection; }
    }

    private MSUnitObject _owner;

    /// <summary>
    /// The first read fetches an MSUnitObject from this GameObject. The setter can replace it.
    /// </summary>
    public MSUnitObject Owner
    {
        get
        {
            if (_owner == null)
            {
                _owner = GetComponent<MSUnitObject>();
            }

            return _owner;
        }

        set { _owner = value; }
    }

    /// <summary>
    /// Returns null for an empty name or when the generator produces nothing.
    /// </summary>
    protected static Transform PlayEffect(string _effectName, Vector3 _targetPos, Transform _parent = null)
    {
        if (string.IsNullOrEmpty(_effectName))
        {
            return null;
        }

        var effectObj = MSObjectGenerator.Instance.GenerateEffect(_effectName);
        if (effectObj == null)
        {
            return null;
        }

        var effectTr = effectObj.transform;
        // With a parent, the position is local to that parent. Without one, it is a world
        // position.
        if (_parent != null)
        {
            effectTr.parent = _parent;
            effectTr.localPosition = _targetPos;
        }
        else
        {
            effectTr.position = _targetPos;
        }

        return effectTr;
    }

    void Update()
    {
        // A dead owner still has its stored direction applied every frame, but no target tracking.
        if (Owner.IsDead)
        {
            LookAt(Owner.CurDirection);
            return;
        }

        if (m_lookAtTarget && manualDirection == false && isCurDirection == false)
        {
            LookAtTarget();
        }

        if (m_lookTowardMyDirection == false)
        {
            return;
        }
        
        // Without a target, the stored direction is applied. With a target, it is applied only in
        // current-direction mode.
        if (Owner.Target == null)
        {
            LookAt(Owner.CurDirection);
        }
        else
        {
            if (isCurDirection == true)
            {
                LookAt(Owner.CurDirection);
            }
        }
    }

    void LookAtTarget()
    {
        if (Owner == null)
        {
            return;
        }

        if (Owner.Target != null)
        {
            LookAt(Owner.Target.CachedTrans.position);
        }
    }

    public void LookAt(MSDirection _direction)
    {
        if (OwnerModel.skeleton == null)
        {
            return;
        }

        // Left takes priority if both bits are present. Neither bit means there is no change.
        if (_direction.HasValue(MSDirection.Left))
        {
            OwnerModel.skeleton.FlipX = true;
            if (UpperModel != null && UpperModel.skeleton != null)
            {
                UpperModel.skeleton.flipX = true;
            }
            SetToLeftDirection();
        }
        else if (_direction.HasValue(MSDirection.Right))
        {
            OwnerModel.skeleton.FlipX = false;
            if (UpperModel != null && UpperModel.skeleton != null)
            {
                UpperModel.skeleton.flipX = false;
            }
            SetToRightDirection();
        }
    }

    public void LookAt(Vector3 _target)
    {
        if (InstanceManager.GetInstance.GameState == GameStateType.GamePVP)
        {
            return;
        }
        
        // Only the horizontal offset is used, and the PVP check above runs before any owner
        // access.
        var direction = _target - Owner.CachedTrans.position;

        if (OwnerModel.skeleton == null)
        {
            return;
        }

        // For example, a target at x=1 with the owner at x=4 gives -3, which faces left. A
        // difference of 0 changes nothing.
        if (0f < direction.x)
        {
            OwnerModel.skeleton.FlipX = false;
            if (UpperModel != null && UpperModel.skeleton != null)
            {
                UpperModel.skeleton.flipX = false;
            }
            SetToRightDirection();
        }
        else if (direction.x < 0F)
        {
            OwnerModel.skeleton.FlipX = true;
            
            if (UpperModel != null && UpperModel.skeleton != null)
            {
                UpperModel.skeleton.flipX = true;
            }
            SetToLeftDirection();
        }
    }

    private void SetToLeftDirection()
    {
        // The check matters because XOR on an unset bit would set it.
        if (Owner.CurDirection.HasValue(MSDirection.Right))
        {
            Owner.CurDirection ^= MSDirection.Right;
        }
        // Up or other bits already set are kept.
        Owner.CurDirection |= MSDirection.Left;
    }

    private void SetToRightDirection()
    {
        if (Owner.CurDirection.HasValue(MSDirection.Left))
        {
            Owner.CurDirection ^= MSDirection.Left;
        }
        // Left is cleared only if present, then Right is added.
        Owner.CurDirection |= MSDirection.Right;
    }
}
