/*
 * Steers a homing bullet toward a target transform, or toward a fixed point when there is none.
 * Init captures the target and decides whether the bullet must first climb. Each FixedUpdate moves
 * it forward along its local x axis and slerps its z rotation toward the aim point with a weight
 * that grows over time.
 */
using UnityEngine;

public class BulletTarget : NewBullet {

    Transform m_targetTrans;
    Vector3 m_targetPosition;
    Vector3 m_startPosition;
    MSUnitObject m_unitObject;
    float damping;
    /// <summary>
    /// True when the target lies behind the owner's facing. The aim point is then held 100 units
    /// above the start height until the bullet reaches that height, so it loops up before turning.
    /// </summary>
    bool isMoveUp;
	int dir=1;

    public override void Init(BulletManager manager, ResBullet res, Skill skill,int teamID, Vector3 castPos, Vector3 targetPos)
    {
        base.Init(manager, res, skill, teamID, castPos, targetPos);
		Speed = skill.Res.BulletSpeed;
        damping = 0;
        isMoveUp = false;

        m_targetTrans = skill.TargetTrans;
        m_startPosition = castPos;
        if (m_targetTrans != null)
        {
            m_unitObject = GComponentUtil.GetInterfaceInParent<MSUnitObject>(m_targetTrans);
            m_targetPosition = skill.TargetTrans.position;
            // Aims 50 units above the target's pivot.
            m_targetPosition.y += 50;

            Vector3 posDiff = (m_targetPosition - m_startPosition);

            if (((skill.Owner.Unit.CurDirection.HasValue(MSDirection.Right)) && (posDiff.x < 0))
                || ((skill.Owner.Unit.CurDirection.HasValue(MSDirection.Left)) && (posDiff.x > 0)))
            {
                isMoveUp = true;
            }
        }
        else
        {
		
			 // Facing Left gives -1, otherwise 1, and Up overrides both with 0. The fallback point
			 // lies 1000 units along that direction at an absolute height of 500.
			 dir=skill.Owner.Unit.CurDirection.HasValue(MSDirection.Left)?-1:1;
			if(skill.Owner.Unit.CurDirection.HasValue(MSDirection.Up)){
				dir=0;
			}
            m_targetPosition = new Vector3(m_startPosition.x+1000*dir, 500, 0);
        }
    }

    protected override void FixedUpdate()
    {
        base.FixedUpdate();

        // A target whose transform has no unit object up its parents falls to the untargeted
        // branch below.
        if ((m_targetTrans != null) && (m_unitObject != null))
        {
            if (!m_unitObject.IsDead)
            {
                m_targetPosition = m_targetTrans.position;
                m_targetPosition.y += 50;

                if (isMoveUp)
                {
                    if (transform.position.y >= m_startPosition.y + 100)
                    {
                        isMoveUp = false;
                    }
                }
                if (isMoveUp)
                {
                    m_targetPosition.y = m_startPosition.y + 100;
                }
                transform.Translate(1f * Time.deltaTime * Speed, 0, 0);
                // Slerp clamps its weight to 1, so after one second of accumulated time the
                // heading snaps straight toward the aim point every step.
                damping += Time.deltaTime;
                float angle = MSUtil.GetAngle(transform.position, m_targetPosition);

                Quaternion targetRotation = Quaternion.Euler(new Vector3(0, 0, angle));
                Quaternion slerp = Quaternion.Slerp(transform.localRotation, targetRotation, damping);

                transform.localRotation = slerp;
            }
            else
            {
                // A dead target keeps its last heading and the bullet flies straight on.
                transform.Translate(1f * Time.deltaTime * Speed, 0, 0);
            }
        }
        else
        {
            // Random.Range with ints excludes the maximum, so the aim point rises by 0 to 90 each
            // step. A slerp weight of 0 returns the current rotation, leaving the heading as it
            // is.
            m_targetPosition.y += Random.Range(0,10) * 10;
            float angle = MSUtil.GetAngle(transform.position, m_targetPosition);

            transform.Translate(1f * Time.deltaTime * Speed, 0, 0);
            Quaternion targetRotation = Quaternion.Euler(new Vector3(0, 0, angle));
            Quaternion slerp = Quaternion.Slerp(transform.localRotation, targetRotation, 0);
            transform.localRotation = slerp;
        }

    }
}
