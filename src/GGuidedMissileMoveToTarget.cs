/*
 * Flies a missile along a list of waypoints toward a target, steering it in the XY plane.
 * OnSetInfo builds the whole path once: an optional random first waypoint, then any custom points
 * queued through AddMoveCustomTaget, then either zigzag points toward the target or the target
 * point itself. FixedUpdate then eases the speed from m_minSpeed to m_maxSpeed over maxMoveTime,
 * moves the missile along its own X axis, and rotates it about Z toward the current waypoint or
 * the live target. The waypoint list, the waypoint index and the damping value are shared by both
 * phases.
 */
using UnityEngine;
using System.Collections.Generic;

public class GGuidedMissileMoveToTarget : GPositionSetter
{
	#region Variable
	private Transform				m_cachedTrans;
	private Transform				m_targetTrans;
	private IGBaseicState 			m_state;

	private Vector3					m_targetPosition;

	private Vector3					m_startPosition;

	/// <summary>
	/// Move data from the last OnSetInfo call; the path builders read StartRotation from it.
	/// </summary>
	private IGTargetMoveInfo 		move;

	/// <summary>
	/// Waypoints in flight order. curTurnNum indexes the next one, and a point counts as reached
	/// within 50 units.
	/// </summary>
	private List<Vector3> 			moveTurnTaget = new List<Vector3>();
	public AnimationCurve 		moveSpeedCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));

	/// <summary>
	/// Seconds since the last waypoint was reached, used as the Slerp factor. Slerp clamps it, so
	/// turning reaches full strength after one second.
	/// </summary>
	private float 					damping;

	private int 					curTurnNum;
    private int                     turnDistance;

	//是否飞弹隔一段距离才转弯。
	public bool						isInitialMove;
    public Vector3 initialMoveMin = Vector3.zero;
	public Vector3					initialMoveMax = Vector3.zero;
    
    /// <summary>
    /// Points queued before launch. They are copied into the path and then cleared in
    /// SetMissileInitMovePath, so they must be added before OnSetInfo.
    /// </summary>
    List<Vector3> moveCustomTaget = new List<Vector3>();

	//飞弹追踪的部分
	//飞向目标是不是一条直线，有几次拐角。
	public bool isTurn;
	public int turnNumMin;
	public int turnNumMax;
	public int turnDistanceMin;
	public int turnDistanceMax;

	private float					beginMoveTime;
	public float					maxMoveTime;

	//飞弹速度（速度，然后级数。）
	public float					m_minSpeed;
	public float					m_maxSpeed;
    #endregion

    #region -------------MonoBehavior-------------
    private void Awake() {
        m_cachedTrans								= transform;
	}

    private void OnSetInfo(IGTargetMoveInfo _move)
    {
		move 										= _move;
		damping 									= 0f;

        m_state                                     = null;

		// The target point gets +50 on Y. With no target, an aim point 10000 units to the left or
		// right is used, picked by the same facing test as the initial waypoint.
		m_startPosition = m_cachedTrans.transform.position;
		m_targetTrans								= move.TargetTrans;

		beginMoveTime 								= Time.time;

        // 寄生箭这里会出现结算完毕，目标被摧毁问题
		if(m_targetTrans != null) {
            m_state                                 = GComponentUtil.GetInterfaceInParent<IGBaseicState>(m_targetTrans);
			m_targetPosition						= m_targetTrans.position;
			m_targetPosition.y 						+= 50;
		}  else	if(move.StartRotation.y > 0 || m_cachedTrans.up.y < 0){
			m_targetPosition						= move.StartPosition + new Vector3(-10000, 0, 0);
		} else {
			m_targetPosition						= move.StartPosition + new Vector3(10000, 0, 0);
		}

	
		// The order matters. The first builder clears the list and resets the index, and the
		// second one appends to it, so swapping them would lose the initial and custom points.
		SetMissileInitMovePath();

		SetMissileMovePath();
		
        // Faces the first waypoint if there is one, so the missile starts pointed along its path
        // and not straight at the target.
        float angle 								= MSUtil.GetAngle(m_cachedTrans.position, m_targetPosition);
		if(moveTurnTaget.Count > 0) {
			angle 									= MSUtil.GetAngle(m_cachedTrans.position, moveTurnTaget[0]);
		}

		Quaternion curRotation						= Quaternion.Euler(new Vector3(0, 0, angle));
		m_cachedTrans.localRotation					= curRotation;
	}

    private void FixedUpdate()
    {
		Vector3 targetPosition = Vector3.zero;

        // 身上的加速度
		float wantSpeedstep							= Mathf.Abs((Time.time - beginMoveTime) / maxMoveTime);
		if(wantSpeedstep > 1f) {
			wantSpeedstep							= 1f;
		}
		wantSpeedstep 								= moveSpeedCurve.Evaluate(wantSpeedstep);
		float wantSpeed								= m_minSpeed + (m_maxSpeed - m_minSpeed) * wantSpeedstep;
		if(wantSpeed > m_maxSpeed) {
			wantSpeed								= m_maxSpeed;
		}

        // 如果目标还存在
        if ((m_targetTrans != null && m_state != null && m_state.EnableHit)){
			targetPosition							= m_targetTrans.position;
		    
            float distance							= (targetPosition - m_cachedTrans.position).magnitude;// 和目标的距离
            if(distance <= 50) {
                m_targetTrans 						= null;
				targetPosition						= Vector3.zero;
			}
			
		}

        // 如果此刻有设置 设置的转弯位置，然后设定这个时间之后回前往下一个目标点
        if (curTurnNum < moveTurnTaget.Count) {
			targetPosition							= moveTurnTaget[curTurnNum];
			
            float distance							= (m_cachedTrans.position - targetPosition).magnitude;// 距离转弯目标点
            if(distance <= 50) {
				curTurnNum++;// 增加目标点的编号
				damping								= 0f;
			}

			if(curTurnNum >= moveTurnTaget.Count) {
				targetPosition						= Vector3.zero;
			}
		} 

        damping										+= Time.deltaTime;

        // 身上的加速度           向右，飞弹的位置在变化 Time.deltaTime为一帧的时间
        m_cachedTrans.Translate(1 * Time.deltaTime * wantSpeed, 0, 0, Space.Self);

        // 以下是转弯阶段
        if (targetPosition != Vector3.zero)
        {
            float angle = MSUtil.GetAngle(m_cachedTrans.position, targetPosition);
            Quaternion targetRotation = Quaternion.Euler(new Vector3(0, 0, angle));
            Quaternion curRotation = Quaternion.Slerp(m_cachedTrans.localRotation, targetRotation, damping);
            m_cachedTrans.localRotation = curRotation;
        }
    }
    #endregion

    #region 路径设置
    // 自定义追踪路径
	public void AddMoveCustomTaget(List<Vector3> _moveCustomTaget)
    {
        moveCustomTaget.AddRange(_moveCustomTaget);
    }

    public void AddMoveCustomTaget(Vector3 _moveCustomTaget)
    {
        moveCustomTaget.Add(_moveCustomTaget);
    }

    private void SetMissileInitMovePath()
    {
		curTurnNum									= 0;
		turnDistance								= 0;
		moveTurnTaget.Clear();

        if(isInitialMove){
			// 转折点列表包含一下几个判断
			Vector3 turnTarget						= new Vector3();
			// The lateral sign comes from the same left-facing test used for the fallback aim
			// point, so the first jink goes to the missile's rear.
			if(move.StartRotation.y > 0 || m_cachedTrans.up.y < 0){
				turnTarget.x						= m_cachedTrans.position.x - Random.Range(initialMoveMin.x, initialMoveMax.x);
			} else {
				turnTarget.x						= m_cachedTrans.position.x + Random.Range(initialMoveMin.x, initialMoveMax.x);
			}				
			turnTarget.y							= m_cachedTrans.position.y + Random.Range(initialMoveMin.y, initialMoveMax.y);
			turnTarget.z							= m_cachedTrans.position.z;
		    
			moveTurnTaget.Add(turnTarget);
		}

        // 追加路径
        moveTurnTaget.AddRange(moveCustomTaget);
        moveCustomTaget.Clear();
	}
		
	/// <summary>
	/// 飞弹转弯目标的转变，最后一个转折点列表，飞向目标为止
	/// </summary>
	private void SetMissileMovePath()
    {
		int turnNum 								= 0;
		if(isTurn){
			// Unity's integer Random.Range excludes the maximum, so turnNumMax itself is never
			// drawn.
			turnNum 								= Random.Range(turnNumMin, turnNumMax); // 这里是还要转几次弯可能有几种情况 随机取值
			turnDistance							= Random.Range(turnDistanceMin, turnDistanceMax); //拐弯后直线飞行的距离。
            for (float i = 1; i <= turnNum; i++)
            {
                Vector3 turnTarget = new Vector3();
                // Turn points divide the straight line into turnNum+1 equal parts. Example: with
                // turnNum 2, the points sit at 1/3 and 2/3 of the way to the aim point.
                turnTarget = Vector3.Lerp(m_cachedTrans.position, m_targetPosition, i * 1f / (turnNum + 1));  // 目标点中 返回 起始点到目标路线上的落脚点，根据i值
                Vector3 targetUp = m_cachedTrans.up;
                // Odd points are offset by up*distance. Even points flip Y and then negate the
                // offset, so their X offset reverses while their Y offset stays upward.
                targetUp.y = Mathf.Abs(targetUp.y);
                if (i % 2 != 0)
                {
                    turnTarget += targetUp * (float)turnDistance;
                }
                else
                {
                    targetUp.y = -targetUp.y;
                    turnTarget += targetUp * (float)-turnDistance;
                }
                turnTarget.z = m_cachedTrans.position.z;
                moveTurnTaget.Add(turnTarget);
            }
        }else{
			// A path without turns still gets one waypoint: the aim point fixed at launch. Live
			// homing only takes over after that point is reached.
			moveTurnTaget.Add(m_targetPosition); // 从当前位置直接飞向目标飞弹的目标点list(0)是当前目标的位置
		}
	}
    #endregion
}
