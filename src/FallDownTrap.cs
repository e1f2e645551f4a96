/*
 * A trap that drops onto the ground below it once its HP is used up, playing Stand, then Shot,
 * then dead. At startup it raycasts down from its collider center to measure the gap to a ground
 * collider. On activation it tweens down by that gap and deactivates when the tween ends or when
 * it touches ground first.
 */
using UnityEngine;
using DG.Tweening;


public class FallDownTrap : GObjectTrap, IAttackable
{
    public const float FALLDOWN_TIME = 0.5f;

    private const string STAND_ANIMATION = "Stand";
    private const string SHOOT_ANIMATION = "Shot";
    private const string DOWN_ANIMATION = "dead";

    private Tweener m_fallDownTweener;

    private float m_trapToFloorDistance;

    int count;
    /// <summary>
    /// Must cache the collider before Start, because base.Start calls InitializeTrap, which reads
    /// m_trapCollider.
    /// </summary>
    public void Awake()
    {
        m_trapCollider = gameObject.GetComponent<BoxCollider>();
    }

    public override void Start()
    {
        base.Start();
        m_animationComponent = GetComponentInChildren<SkeletonAnimation>();
        m_animationComponent.animationName = STAND_ANIMATION;
    }

    public override void InitializeTrap()
    {
        base.InitializeTrap();
        RaycastHit hitInfo;
        Vector3 cpos = transform.TransformPoint(m_trapCollider.center);
        if (Physics.Raycast(cpos, Vector3.down, out hitInfo))
        {
            GameObject hitObject = hitInfo.collider.gameObject;
            if (hitObject.layer == LayerMask.NameToLayer("DetectRayGround") && hitObject.tag == "Ground")
            {
                // Gap from the trap center to the ground's top face, where the ray ends.
                m_trapToFloorDistance = hitInfo.distance;
            }
        }
    }

    public override void ActiveTrap()
    {
        base.ActiveTrap();
        m_animationComponent.animationName = SHOOT_ANIMATION;
        Vector3 cpos = transform.TransformPoint(m_trapCollider.center);
        // Zero means the raycast found no qualifying ground, so the trap plays Shot and stays
        // ACTIVING without moving. Example: y 5 and a gap of 3 tween to y 2 over 0.5 s.
        if (m_trapToFloorDistance != 0)
            m_fallDownTweener = transform.DOMoveY(transform.position.y - m_trapToFloorDistance, FALLDOWN_TIME).SetEase(Ease.InExpo).OnComplete(DeActiveTrap);
    }


    public override void DeActiveTrap()
    {
        base.DeActiveTrap();
        m_animationComponent.animationName = DOWN_ANIMATION;
    }

    public override void OnTriggerEnter(Collider enterCollider)
    {
        base.OnTriggerEnter(enterCollider);
        GameObject hitObject = enterCollider.gameObject;
        if (hitObject.layer == LayerMask.NameToLayer("DetectRayGround") && hitObject.tag == "Ground")
        {
            // Touching ground ends the fall early; killing the tween without completing it keeps
            // its OnComplete from running DeActiveTrap a second time.
            m_fallDownTweener.Kill();
            DeActiveTrap();
        }

        // Bullets count only while the trap waits. Example: HP 10 and bullets of damage 4 leave 6,
        // then 2, then -2, so the third hit activates.
        if (enterCollider.tag == "PlayerBullet" && m_trapStatus == TrapStatus.WAIT_FOR_ACTIVE)
        {
            OnAttack(enterCollider);
        }
    }


    public void OnAttack(Collider bullet)
    {
        GObjectHitTrigger projectile = bullet.GetComponent<GObjectHitTrigger>();
        if (projectile != null)
        {
            TrapData.HP -= projectile.Damage;
            if (TrapData.HP <= 0)
            {
                ActiveTrap();
            }
        }
    }
}
