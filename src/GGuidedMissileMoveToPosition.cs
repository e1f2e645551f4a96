/*
 * Steers a missile through random waypoints to a target position. OnSetInfo resets timing and
 * state, moves the missile onto the target's z plane, builds the waypoint list ending in the
 * target and aims at the first entry. FixedUpdate ramps the speed through moveSpeedCurve and moves
 * to the next waypoint once within 50 units. It then translates along local x and slerps the
 * heading toward the current waypoint.
 */
using System.Collections.Generic;
using UnityEngine;

public class GGuidedMissileMoveToPosition : GPositionSetter
{

    private Transform m_cachedTrans;

    private IGBaseicState m_state = null;
    private Vector3 m_targetPosition;

	private IGTargetMoveInfo move = null;
	/// <summary>
	/// Paired by index with moveCustomMaxTaget, which needs at least as many entries; each pair
	/// bounds one waypoint's random offset from the launch position.
	/// </summary>
	public List<Vector3> moveCustomMinTaget = new List<Vector3>(); //随机偏移最小值
	public List<Vector3> moveCustomMaxTaget = new List<Vector3>();  //随机偏移最大值
    public AnimationCurve moveSpeedCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
    List<Vector3> moveTurnTaget = new List<Vector3>();
    int curTurnNum = 0;
    float damping = 0.0f;
    float beginMoveTime = 0.0f;
    public float maxMoveTime = 0;
    public float m_minSpeed;
    public float m_maxSpeed;
    public bool isEndForceRotation = false;

    void Awake()
    {
        m_cachedTrans = transform;
    }

    void OnSetInfo(IGTargetMoveInfo _move)
    {
		move = _move;
        damping = 0.0f;
        m_state = null;
        beginMoveTime = Time.time;
        m_targetPosition = move.TargetPosition;
        m_cachedTrans.position = new Vector3(m_cachedTrans.position.x, m_cachedTrans.position.y, m_targetPosition.z);
		SetMissileInitMovePath();

        float angle = MSUtil.GetAngle(m_cachedTrans.position, m_targetPosition);
        // Always true, since the target is appended last; with no custom offsets the first entry
        // is the target itself.
        if (moveTurnTaget.Count > 0)
        {
            angle = MSUtil.GetAngle(m_cachedTrans.position, moveTurnTaget[0]);
        }

        Quaternion tmp = Quaternion.Euler(new Vector3(0, 0, angle));
        m_cachedTrans.localRotation = tmp;
    }

    void FixedUpdate()
    {
        bool isTurn = false;
        Vector3 nextTaget = Vector3.zero;

        float intoTime = Mathf.Abs((Time.time - beginMoveTime) / maxMoveTime);
        if (intoTime > 1)
        {
            intoTime = 1;
        }

        intoTime = moveSpeedCurve.Evaluate(intoTime);

        // Example: minimum 200, maximum 800, maxMoveTime 2 and a linear curve give 500 after one
        // second and 800 from two seconds on.
        float furSpeed = m_minSpeed + (m_maxSpeed - m_minSpeed) * intoTime;

        if (furSpeed > m_maxSpeed)
        {
            furSpeed = m_maxSpeed;
        }
        if (curTurnNum < moveTurnTaget.Count)
        {
            float tmpDis = (moveTurnTaget[curTurnNum] - m_cachedTrans.position).magnitude;
            // Reaching a waypoint resets damping, so the next turn starts gently. Damping grows by
            // deltaTime, so each turn's slerp factor reaches 1 after about a second. Past the last
            // point, steering stops and the missile flies straight.
            if (tmpDis <= 50)
            {
                curTurnNum ++;
                damping = 0.0f;
            }

            if (curTurnNum >= moveTurnTaget.Count)
            {
                damping = 0.0f;
                // With isEndForceRotation, the heading snaps to the line from the second-last
                // point to the last one. With only the target in the list, this step is skipped.
                if (isEndForceRotation)
                {
                    if (moveTurnTaget.Count > 1)
                    {
                        float tmpAngle = MSUtil.GetAngle(moveTurnTaget[moveTurnTaget.Count - 2], moveTurnTaget[moveTurnTaget.Count - 1]);
                        Quaternion tmp = Quaternion.Euler(new Vector3(0, 0, tmpAngle));
                        m_cachedTrans.localRotation = tmp;
                    }
                }
            }
        }
        if (curTurnNum < moveTurnTaget.Count)
        {
            nextTaget = moveTurnTaget[curTurnNum];
            isTurn = true;
        }

        m_cachedTrans.Translate(1.0f * Time.deltaTime * furSpeed, 0, 0);

        if (isTurn)
        {
            damping += Time.deltaTime;
            float angle = MSUtil.GetAngle(m_cachedTrans.position, nextTaget);
            Quaternion targetRotation = Quaternion.Euler(new Vector3(0, 0, angle));
			Quaternion slerp = Quaternion.Slerp(m_cachedTrans.localRotation, targetRotation, damping);
			m_cachedTrans.localRotation = slerp;
        }
    }

    void SetMissileInitMovePath()
    {
        curTurnNum = 0;
        moveTurnTaget.Clear();
        for (int i = 0; i < moveCustomMinTaget.Count; i++)
        {
            Vector3 tmpTaget = new Vector3();
            // Offsets go to the left when the start rotation's y component is positive or the
            // missile's up axis points downward.
            if (move.StartRotation.y > 0 || m_cachedTrans.up.y < 0)
            {
                tmpTaget.x = m_cachedTrans.position.x - Random.Range(moveCustomMinTaget[i].x, moveCustomMaxTaget[i].x);
            }
            else
            {
                tmpTaget.x = m_cachedTrans.position.x + Random.Range(moveCustomMinTaget[i].x, moveCustomMaxTaget[i].x);
            }

            tmpTaget.y = m_cachedTrans.position.y + Random.Range(moveCustomMinTaget[i].y, moveCustomMaxTaget[i].y);
			tmpTaget.z = m_targetPosition.z;
            moveTurnTaget.Add(tmpTaget);
        }
        moveTurnTaget.Add(m_targetPosition);
    }
}
