/*
 * Flies a missile along a randomised chain of waypoints before it homes in on a target. Init loads
 * an optional speed curve and the waypoint ranges, then builds the first path. Each FixedUpdate,
 * Motion ramps speed over two seconds, advances through the waypoints, and then picks a target
 * with setTarget. If reversing is enabled, it first builds a short wavy path toward that target
 * with SetMissileMovePath. After that it chases the target, retargets when the target dies, or
 * flies off. Heading is steered by slerping z rotation with a growing weight.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;


public class BulletTranceMissileCurve : NewBullet
{

	Transform m_targetTrans;
	Vector3 m_targetPosition;
	Vector3 m_startPosition;
	MSUnitObject m_unitObject;
 	float damping;
	protected bool _finishedMove = false;
	/// <summary>
	/// Default ramp from 0 to 1 with tangents of 2 at both ends, used when no ComplexVariable curve
	/// is found.
	/// </summary>
	protected AnimationCurve _moveUpAnimationCuve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 0f), new Keyframe(1f, 1f, 2f, 2f));
	int curNum = 0;//第几段
	int curTurnNum;////本段的第几次位移
	float beginMoveTime;
    /// <summary>
    /// Waypoints built from the min and max path ranges. curNum indexes into this list.
    /// </summary>
    List< Vector3 > moveTurnTarget = new List<Vector3>();//初始移动描点
	List< Vector3 > moveTurnTarget2 = new List<Vector3>();//VIP反方向走描点
	private List< Vector3 > moveCustomMinTarget = new List<Vector3>();
    private List< Vector3 > moveCustomMaxTarget = new List<Vector3>();
	bool isTraceReverse;//是否需要转向
	/// <summary>
	/// Sum of the horizontal distances of all initial waypoints, used as the search range in
	/// setTarget.
	/// </summary>
	float targetDistance;
	int dir = 1;

    public float m_minSpeed = 400;
    public float m_maxSpeed = 2000;


    public  override void Init(BulletManager manager, ResBullet res, Skill skill, int teamID, Vector3 castPos, Vector3 targetPos)
	{
		base.Init(manager, res, skill, teamID, castPos, targetPos);
		AnimationCurve anim = GetAnimCurve();
		if (anim != null)
		{
			_moveUpAnimationCuve = anim;
		}
		isTraceReverse = Res.IsTurnOff;
		beginMoveTime = Time.time;
		moveCustomMinTarget = res.minPaths;
        moveCustomMaxTarget = res.maxPaths;
        Speed = skill.Res.BulletSpeed;
        // Placed before SetMissileInitMovePath because the waypoints are measured from the current
        // transform position.
        transform.position = castPos;
        damping = 0;
		m_targetTrans = skill.TargetTrans;
		m_startPosition = castPos;
        SetMissileInitMovePath(); //设置初始移动路线
		curNum = 0;
		_finishedMove = false;
		// With no waypoints the missile goes straight to the chase phase, with no target chosen
		// yet.
		if(moveTurnTarget.Count>0){//有初始移动
			m_targetPosition = moveTurnTarget[0];
		}else{
			_finishedMove = true;
		}
	}

	void setTarget(){
		// Looks for a random on-screen target within the distance covered by the initial path.
		// Without one, it aims 10000 units ahead at a height of 500.
		MSUnitObject target = TargetFilter.SelectScreenRandomTarget(skill.Owner.Unit,targetDistance,isTraceReverse);//随机选择屏幕内的目标
		if(target != null)
		{
			m_targetTrans = target.transform;
			m_unitObject = GComponentUtil.GetInterfaceInParent<MSUnitObject>(m_targetTrans);
			CharacterController character = target.GetComponent<CharacterController>();
			m_targetPosition = m_targetTrans.position;
			if(character!=null){
				// Aims at half the target's controller height above its pivot, roughly its middle.
				m_targetPosition.y += character.height * 0.5f;
			}
			
		}
		else
		{
			dir=skill.Owner.Unit.CurDirection.HasValue(MSDirection.Left)?-1:1;
			m_targetPosition = new Vector3(m_startPosition.x+10000*dir, 500, 0);
		}
	}
	
	protected override void FixedUpdate ()
	{
		base.FixedUpdate();
		this.Motion(Time.deltaTime);
	}

    private void SetMissileInitMovePath()
    {
        moveTurnTarget.Clear();
        targetDistance = 0;//目标距离
        float distance = 0;

        // Both range lists are read by the same index, so maxPaths needs at least as many entries
        // as minPaths. Each point is a random distance left or right of the current position, by
        // facing, plus a random y offset, at z -10.
        for (int i = 0; i < moveCustomMinTarget.Count; i++)
        {
			Vector3 deltaPos = new Vector3();
			distance = UnityEngine.Random.Range(moveCustomMinTarget[i].x, moveCustomMaxTarget[i].x);
			if(skill.Owner.Unit.CurDirection.HasValue(MSDirection.Left)){//面向左
				deltaPos.x = this.transform.position.x - distance;
			}else if(skill.Owner.Unit.CurDirection.HasValue(MSDirection.Right)){//面向右
				deltaPos.x = this.transform.position.x + distance;
			}
			targetDistance += distance;
			deltaPos.y = this.transform.position.y + UnityEngine.Random.Range(moveCustomMinTarget[i].y, moveCustomMaxTarget[i].y);
			
			deltaPos.z = -10;
			moveTurnTarget.Add(deltaPos);
        }
    }

    protected virtual void Motion(float time)
    {
		// Elapsed time is halved and clamped, so the ramp spans two seconds. At 1 s the curve is
		// evaluated at 0.5; with a linear curve returning 0.5 the speed is 400 + 1600 × 0.5 =
		// 1200.
		float deltaDis = Mathf.Abs((Time.time - beginMoveTime)/2);
		if (deltaDis > 1)
        {
			deltaDis = 1;
		}
        deltaDis = _moveUpAnimationCuve.Evaluate(deltaDis);
		float curMoveSpeed = m_minSpeed + (m_maxSpeed - m_minSpeed)* deltaDis;

		if (curMoveSpeed > m_maxSpeed)
        {
			curMoveSpeed = m_maxSpeed;
		}

		if (_finishedMove)
        {
			// A dead target is replaced by the nearest unit within DistanceMax if it is on screen.
			// Otherwise the missile drops tracking and returns without moving or turning this
			// step.
			if ((m_targetTrans != null) && (m_unitObject != null))
			{
				if(m_unitObject.IsDead){//目标死亡后，重新寻找目标
					MSUnitObject target = TargetFilter.SelectNearest(skill.Owner.Unit,skill.Res.DistanceMax,true);//选择最近的目标
					if(target != null && MSUtil.IsInScreen(target.transform.position)){//最近的目标是否在屏幕范围
						m_targetTrans = target.transform;
					}else{//直接飞出去
						m_targetTrans = null;
						dir=skill.Owner.Unit.CurDirection.HasValue(MSDirection.Left)?-1:1;
						m_targetPosition = new Vector3(m_startPosition.x+1000*dir, 500, 0);
						return;
					}
				}
				m_targetPosition = m_targetTrans.position;
				m_targetPosition.y += 50;
			}
			else
			{	
				// With no target, the aim point climbs 2 to 18 units each step, so the missile
				// curves upward.
				m_targetPosition.y += UnityEngine.Random.Range(1,10)*2;
			}
		}
		else
        {
			if(moveTurnTarget2.Count>0){
				// Arrival is judged on x only, within one step at the skill's Speed rather than
				// the ramped speed.
				if(Math.Abs (transform.position.x - m_targetPosition.x) <= Time.deltaTime*Speed){
					curTurnNum ++;
					if(curTurnNum >= moveTurnTarget2.Count){//该段结束了
						setTarget();//设目标
						damping = 0;
						_finishedMove = true;
					}else{
						m_targetPosition = moveTurnTarget2[curTurnNum];
					}
				}
			}else{
				if(Math.Abs (transform.position.x - m_targetPosition.x) <= Time.deltaTime*Speed){
                     
					curNum ++;
					if(curNum >=  moveTurnTarget.Count){//该段结束了
						setTarget();//设目标
						damping = 0;
						// When reversing, a wavy path toward the new target is built and the
						// missile stays in the waypoint phase, following moveTurnTarget2 until its
						// end.
						if(isTraceReverse){//是否需要转向
							SetMissileMovePath();//设置转向的移动路线
						}else{
							_finishedMove = true;
						}
					}else{
						m_targetPosition = moveTurnTarget[curNum];
					}
				}
			}
		}
        // Resetting damping when a phase ends restarts the gradual turn. The weight reaches 1
        // after one second in total.
        damping += Time.deltaTime;
        float angle = MSUtil.GetAngle(transform.position, m_targetPosition);

        Quaternion targetRotation = Quaternion.Euler(new Vector3(0, 0, angle));
        Quaternion slerp = Quaternion.Slerp(transform.localRotation, targetRotation, damping);

        transform.localRotation = slerp;
        transform.Translate(Time.deltaTime * curMoveSpeed, 0, 0);
	}

    private void SetMissileMovePath()
    {
		moveTurnTarget2.Clear();
		// Integer Random.Range excludes the maximum, so this gives 1 or 2 points, with an offset
		// of 50 to 99.
		int num = UnityEngine.Random.Range(1,3);
		int offset = UnityEngine.Random.Range(50,100);
		for(float i=1;i<=num;i++){
			// Points fall at i/(num+1) of the way to the target. With num 2 they sit at 1/3 and
			// 2/3, the first shifted upward along the local up direction and the second shifted
			// with y negated.
			Vector3 pathPosition = Vector3.Lerp(_cachedTrans.position,m_targetPosition,i*1/(num+1));
			
			Vector3 offsetDirection = _cachedTrans.up;
			offsetDirection.y = Mathf.Abs(offsetDirection.y);
			if (i % 2 != 0) {						
				pathPosition += offsetDirection * offset;
			}else{
				offsetDirection.y = -offsetDirection.y;
				pathPosition += offsetDirection * offset;
			}
			pathPosition.z =_cachedTrans.position.z;
			moveTurnTarget2.Add(pathPosition);
		}
		m_targetPosition = moveTurnTarget2[0];//下一个位移坐标点
    }

	public AnimationCurve GetAnimCurve(){
		// GetComponentInChildren also searches this object itself. Only the first curve is used.
		ComplexVariable variable = gameObject.GetComponentInChildren<ComplexVariable>();
		if(variable == null)
		{
			return null;
		}
		if (variable.AnimCurve==null || variable.AnimCurve.Length<1)
		{
			return null;
		}
		return variable.AnimCurve[0];
	}
}
