/*
 * Turns the owner's main Spine skeleton, and the upper skeleton for slug owners, toward the target
 * or the current direction. It keeps the Left and Right bits of Owner.CurDirection in step with
 * the skeletons. Update does nothing for a dead owner. It faces the target unless manual or
 * current-direction mode is on. When facing its own direction is enabled, it re-applies
 * CurDirection if there is no target or current-direction mode is on. LookAt by position does
 * nothing in PVP.
 */
using UnityEngine;

public class UpdateLeftRightDirection : MSComponent
{
    [SerializeField] private bool m_lookAtTarget = true;
    [SerializeField] private bool m_lookTowardMyDirection = false;

    private SkeletonAnimation m_skeletonAnim = null;
    
    private bool isCurDirection = false;
    public bool manualDirection = false;

    private SkeletonAnimation OwnerModel
    {
        // The owner's main model is cached the first time it is read.
        get { return m_skeletonAnim ?? (m_skeletonAnim = Owner.MainModel); }
    }
    
    private SkeletonAnimation UpperModel
    {
        get
        {
            // Only MSSlugObject owners have an upper model. Otherwise this returns null and the
            // upper flips are skipped.
            if (Owner as MSSlugObject)
            {
                return ((MSSlugObject) Owner).UpperModel;
            }
            return null;
        }
    }

    public bool IsLookingAtTarget
    {
        set
        {
            // When this is switched off, the owner faces the target once, and then CurDirection,
            // which that call may have just updated, is applied.
            if (value == false)
            {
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

    void Update()
    {
        if (Owner.IsDead)
        {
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

        // Left is tested first, so it wins if both bits are set. A direction with neither bit
        // leaves the skeletons unchanged.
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
        
        var direction = _target - Owner.CachedTrans.position;

        if (OwnerModel.skeleton == null)
        {
            return;
        }

        // For example, a target at x=5 with the owner at x=3 gives 2, which faces right. An x
        // difference of exactly 0 changes nothing.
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
        // The XOR clears Right only because the check guarantees it is set. Without the check, XOR
        // would set it.
        if (Owner.CurDirection.HasValue(MSDirection.Right))
        {
            Owner.CurDirection ^= MSDirection.Right;
        }
        // Other bits survive. For example, Right|Up becomes Left|Up.
        Owner.CurDirection |= MSDirection.Left;
    }

    private void SetToRightDirection()
    {
        if (Owner.CurDirection.HasValue(MSDirection.Left))
        {
            Owner.CurDirection ^= MSDirection.Left;
        }
        // This mirrors SetToLeftDirection: Left is cleared only if present, and Right is added.
        Owner.CurDirection |= MSDirection.Right;
    }
}
