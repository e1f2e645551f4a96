/*
 * Spawns one dust effect at a time while its owner walks on the ground. Each frame, Update checks
 * that the owner is grounded, moving and not in SitMove. When no effect is active, it generates
 * the effect named by the parent IStateEffect's EffectName1, places and turns it by the owner's
 * facing, and plays its Spine animation. A coroutine despawns the effect after the animation's end
 * time and clears m_dustEffectTrans, which lets Update spawn the next one; disabling despawns it
 * at once.
 */
using UnityEngine;
using System.Collections;

public class DustEffectPlayer : MSComponent
{
    private enum StartPosition
    {
        Origin,
        ByCollision,
    }

    [SerializeField] private StartPosition m_startPosition;
    
    /// <summary>
    /// Set only in ByCollision mode and only when a CapsuleCollider is found; otherwise it stays 0
    /// and the dust sits at the owner's position.
    /// </summary>
    private float m_collisionRadius;

    private IStateEffect m_stateEffect;
    private Transform m_dustEffectTrans;
    private Locomotion m_locomotion;

    #region MonoBehaviour Functions
    protected override void OnEnable()
    {
        // References are looked up once and kept across later enables.
        if (m_stateEffect == null)
            m_stateEffect = GComponentUtil.GetInterfaceInParent<IStateEffect>(transform);

        if (m_locomotion == null)
            m_locomotion = MSUtil.FindComponentInChildren_Parent<Locomotion>(Owner.gameObject);

        SetCollisionRadius();
    }

    private void SetCollisionRadius()
    {
        if (m_startPosition != StartPosition.ByCollision)
            return;

        // position으로 설정하는 것보다 Collider로 설정하는 게 좋아서 Owner 포지션을 기반으로 하는 게 아닌 Collider를 기반으로 하도록 둔다.
        CapsuleCollider capsuleCollider = Owner.GetComponentInChildren<CapsuleCollider>();
        if (capsuleCollider != null)
            m_collisionRadius = capsuleCollider.radius;
    }

	protected override void OnDisable()
	{
		StopDustEffect();
	}

	private void Update()
    {
        if (m_locomotion.IsGrounded == false)
            return;

        if (m_locomotion.IsMoving() == false)
            return;

        // SitMove 중에는 먼지 효과를 재생하지 않는다.
        if (Owner.GetCurState.HasValue(StateType.SitMove))
            return;

        // A non-null transform means an effect is still playing, so at most one exists at a time.
        if (m_dustEffectTrans == null)
            PlayDustEffect();
    }
    #endregion


    private void PlayDustEffect()
    {
        if (m_stateEffect == null)
            return;

        if (string.IsNullOrEmpty(m_stateEffect.EffectName1))
            return;

        GameObject dustEffect = MSObjectGenerator.Instance.GenerateEffect(m_stateEffect.EffectName1);
        m_dustEffectTrans = dustEffect.transform;

        UpdateDustPosition();
        UpdateDustDirection();

        float effectTime = PlaySpineDustEffect();
        StartCoroutine(StopDustEffectInDelay(effectTime));
    }

    private void UpdateDustPosition()
    {
        switch (m_startPosition)
        {
            case StartPosition.Origin:
                {
                    m_dustEffectTrans.position = Owner.CachedTrans.position;
                }
                break;
            case StartPosition.ByCollision:
                {
                    // The offset goes against the facing: facing left with radius 20 and owner x
                    // 100, the dust appears at x 120, behind the owner.
                    if (Owner.CurDirection.HasValue(MSDirection.Left))
                        m_dustEffectTrans.position = new Vector3(Owner.CachedTrans.position.x + m_collisionRadius, Owner.CachedTrans.position.y, Owner.CachedTrans.position.z);
                    else
                        m_dustEffectTrans.position = new Vector3(Owner.CachedTrans.position.x - m_collisionRadius, Owner.CachedTrans.position.y, Owner.CachedTrans.position.z);
                }
                break;
        }
    }

    private void UpdateDustDirection()
    {
        // Facing left flips the effect 180 degrees around Y; any other facing leaves it unrotated.
        m_dustEffectTrans.localRotation = Quaternion.Euler(0, Owner.CurDirection.HasValue(MSDirection.Left) ? 180 : 0, 0);
    }

    #region Spine Dust Effect
    private float PlaySpineDustEffect()
    {
        SkeletonAnimation skeletonAnimation = m_dustEffectTrans.GetComponentInChildren<SkeletonAnimation>();
        if (skeletonAnimation == null)
            return 0;

        // The Spine animation name is the effect name with "FX_" removed, so an effect named
        // FX_Run would play Run.
        string motionName = m_stateEffect.EffectName1.Replace("FX_", string.Empty);

        Spine.TrackEntry trackEntry = skeletonAnimation.state.SetAnimation(0, motionName, false);
        // The track's end time sets how long the effect lives; with no SkeletonAnimation or no
        // track the delay is 0 and the effect is removed as soon as the wait yields.
        return trackEntry != null ? trackEntry.EndTime : 0;
    }
    #endregion

    #region Stop Dust Effect
    private IEnumerator StopDustEffectInDelay(float _delay)
    {
        yield return new WaitForSeconds(_delay);
        StopDustEffect();
    }

    private void StopDustEffect()
    {
        if (m_dustEffectTrans == null)
            return;

        SpawnManager.Despawn("MSEffect", m_dustEffectTrans, true);
        // Clearing the field is what allows Update to start a new effect.
        m_dustEffectTrans = null;
    }
    #endregion
}
