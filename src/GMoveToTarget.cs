/*
 * Homes a projectile onto a target transform, aiming 50 units above it. OnSetInfo records the
 * start, finds the target's IGBaseicState and decides whether to climb first. FixedUpdate steers
 * toward the live target while that state reports EnableHit, and otherwise flies on along its
 * facing. damping grows with elapsed time and serves as the Slerp factor, so turning stiffens
 * until, after one second, the heading snaps to the target each tick.
 */
using UnityEngine;

public class GMoveToTarget : GPositionSetter
{
    Transform m_cachedTrans;
    public float m_speed;
    public Transform m_targetTrans;
    IGBaseicState m_state;
    [HideInInspector]
    public Vector3 m_targetPosition;
    [HideInInspector]
    public Vector3 m_startPosition;
    float damping;
    bool isMoveUp;


    void Awake()
    {
        m_cachedTrans = transform;
    }

    void OnSetInfo(IGTargetMoveInfo move)
    {
        damping = 0;
        isMoveUp = false;
        m_state = null;

        m_speed = move.Speed;
        m_targetTrans = move.TargetTrans;
        m_startPosition = m_cachedTrans.transform.position;


        // With no target, the aim point is 1000 units ahead of the start position along the
        // current facing.
        if ((m_targetTrans != null))
        {
            m_state = GComponentUtil.GetInterfaceInParent<IGBaseicState>(m_targetTrans);
            m_targetPosition = move.TargetTrans.position;
            m_targetPosition.y += 50;

            Vector3 dir = m_targetPosition - m_startPosition;

            // When the target is behind the launch facing, the shot first climbs 100 units before
            // turning. A shot facing left is turned 180 degrees about z or about y.
            if ((move.StartRotation.z == 0 && move.StartRotation.y == 0 && dir.x < 0) || ((move.StartRotation.z == 1 || move.StartRotation.y == 1) && dir.x > 0))
            {
                isMoveUp = true;
            }
        }
        else
            m_targetPosition = move.StartPosition + (m_cachedTrans.right * 1000);


    }


    void FixedUpdate()
    {
        if (m_targetTrans != null && m_state != null && m_state.EnableHit)
        {
            m_targetPosition = m_targetTrans.position;
            m_targetPosition.y += 50;

            if(isMoveUp)
            {
                // The climb ends once the object is 100 above its start. Until then, the aim point
                // keeps the target's x but sits at that height.
                if (transform.position.y >= m_startPosition.y + 100f)
                    isMoveUp = false;
            }

            if (isMoveUp)
            {
                m_targetPosition.y = m_startPosition.y + 100f;
            }

            m_cachedTrans.Translate(1 * Time.deltaTime * m_speed, 0, 0);

            damping += Time.deltaTime;
            
            var _currentAngle = MSUtil.GetAngle(m_cachedTrans.position, m_targetPosition);
            
            Quaternion q2 = Quaternion.Euler(new Vector3(0, 0, _currentAngle));
            m_cachedTrans.localRotation = Quaternion.Slerp(m_cachedTrans.localRotation, q2, damping);
        }
        else
        {
            // Each tick the aim point moves another 1000 along the facing and the object turns
            // toward it, so it keeps flying roughly straight.
            m_targetPosition = m_targetPosition + (m_cachedTrans.right * 1000);
            float angle = MSUtil.GetAngle(m_cachedTrans.position, m_targetPosition);
            m_cachedTrans.localRotation = Quaternion.Euler(new Vector3(0, 0, angle));
            m_cachedTrans.Translate(1 * Time.deltaTime * m_speed, 0, 0);

        }
    }
}
