/*
 * Guides a missile through randomly placed turn points and then sends it straight along its
 * heading. Init picks a final target beside the launch point and builds a turn list that ends with
 * that target. It points the missile at the first entry and starts a HOTween along the path.
 * Motion steers toward the current turn point until within 50 units, then moves to the next one.
 * After the last point it only translates forward, at a speed that rises from MinSpeed to MaxSpeed
 * over Duration, optionally reshaped by a curve.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class BulletGuideMissileRushCurve : BulletGuidedMissile
{
	private int bulletIndex;
	private int waveIndex;
	private int bulletCount;

	private int curTurnNum = 0;
	private MSDirection direction;
	private AnimationCurve speedCurve;

	private float beginMoveTime;
	private float maxMoveTime;
    private float minSpeed;
    private float maxSpeed;
    private float damping = 0;
	private Transform cachTrans;
	
	public int BulletIndex
	{
		get { return bulletIndex; }
		set { bulletIndex = value; }
	}
	
	public int WaveIndex
	{
		get { return waveIndex; }
		set { waveIndex = value; }
	}

    private List<Vector3> targetPosList = new List<Vector3>();
	/// <summary>
	/// isOrder decides whether each bullet takes the setPoints entry at its own index or a random
	/// one.
	/// </summary>
	private bool isOrder = true;

	private List<Vector3> moveTurnTarget = new List<Vector3>(); // 运动弯曲目标位置
	private List<Vector3> moveCustomMinTarget = new List<Vector3>();// 自定义运动弯曲目标最小位置
	private List<Vector3> moveCustomMaxTarget = new List<Vector3>();// 自定义运动弯曲目标最大位置

    private Vector3 targetPosition = Vector3.zero; // 最终目标位置
	public override void Init (BulletManager manager, ResBullet res, Skill skill, int teamID, Vector3 castPos, Vector3 targetPos)
	{
		base.Init (manager, res, skill, teamID, castPos, targetPos);
		bulletCount = skill.BulletCount;
		direction = skill.CurrDir;
		damping = 0;
		isOrder = skill.Res.IsOrder;
		targetPosList = skill.Res.setPoints;
		moveCustomMinTarget = res.minPaths;
		moveCustomMaxTarget = res.maxPaths;
		minSpeed = res.MinSpeed;
		maxSpeed = res.MaxSpeed;
		maxMoveTime = res.Duration;
		cachTrans = transform;
		beginMoveTime = Time.time;
		
		// The curve is read before Motion runs, and the final target must be set before the turn
		// path is built, because the path ends at targetPos.
		SetAnimationCurve();
		UpdateTargetPosition ();
		SetMissileInitMovePath ();
		
		float r = MSUtil.GetAngle(cachTrans.position, targetPos);
		if (moveTurnTarget.Count > 0) {
			r = MSUtil.GetAngle(cachTrans.position, moveTurnTarget[0]);
		}
		Quaternion rotation = Quaternion.Euler(new Vector3(0, 0, r));
		cachTrans.localRotation = rotation;
		
		// The tween moves localPosition along a curved path through the turn points over half of
		// Duration.
		HOTween.To(transform, maxMoveTime / 2.0f, new TweenParms()
		           .Prop("localPosition", new PlugVector3Path(moveTurnTarget.ToArray(), PathType.Curved), false)
		           .Loops (1, LoopType.Yoyo)
		           .Ease(EaseType.EaseInSine));
	}
	
	protected override void Motion (float time)
	{
		bool isDamping = false;
		Vector3 damingTargetPos = Vector3.zero;
		
		// This is the elapsed fraction of Duration, clamped to 1 and optionally reshaped by the
		// speed curve. With min 100, max 500 and a fraction of 0.5, the speed is 300.
		float deltaTime = Mathf.Abs ((Time.time - beginMoveTime) / maxMoveTime);
		if (deltaTime > 1) {
			deltaTime = 1f;
		}
		if (speedCurve != null) {
			deltaTime = speedCurve.Evaluate (deltaTime);
		}
		
		float movedMinSpeed = minSpeed + (maxSpeed - minSpeed) * deltaTime;
		if (movedMinSpeed > maxSpeed) {
			movedMinSpeed = maxSpeed;
		}
		
		if (curTurnNum < moveTurnTarget.Count) {
			float dis = (moveTurnTarget[curTurnNum] - cachTrans.position).magnitude;
			// Within 50 units a turn point counts as reached, and the slerp weight restarts from
			// 0.
			if (dis <= 50) {
				curTurnNum++;
				damping = 0;
			}
			// After the last point, the heading snaps to the direction of the final path segment.
			if (curTurnNum >= moveTurnTarget.Count) {
				damping = 0;
				if(moveTurnTarget.Count > 1)
				{
					float r = MSUtil.GetAngle(moveTurnTarget[moveTurnTarget.Count - 2], moveTurnTarget[moveTurnTarget.Count - 1]);
					Quaternion rotation = Quaternion.Euler(new Vector3(0, 0, r));
					cachTrans.localRotation = rotation;
				}
			}
		}
		if (curTurnNum < moveTurnTarget.Count) {
			damingTargetPos = moveTurnTarget [curTurnNum];
			isDamping = true;
		}
		
		if (isDamping) {
			// damping grows by the frame time and serves as the Slerp weight, so the rotation
			// toward the point is complete about one second after the previous point was reached.
			damping += Time.deltaTime;
			float r = MSUtil.GetAngle(cachTrans.position, damingTargetPos);
			Quaternion rotation = Quaternion.Euler(new Vector3(0, 0, r));
			Quaternion newRotation = Quaternion.Slerp(cachTrans.localRotation, rotation, damping);
			cachTrans.localRotation = newRotation;
		} else {
			cachTrans.Translate (1f * Time.deltaTime * movedMinSpeed, 0.0f, 0.0f);
		}
	}

    /// <summary>
    /// 设置导弹初始转动轨迹
    /// </summary>
	private void SetMissileInitMovePath()
	{
		curTurnNum = 0;
		moveTurnTarget.Clear ();
		
		// Each turn point is offset from the current position by a random amount between the
		// matching minPaths and maxPaths entries, mirrored on x when facing left. Both lists are
		// indexed together, and with neither left nor right set, x stays 0.
		for (int i=0; i<moveCustomMinTarget.Count; i++) {
			Vector3 turnTargetPos;
			turnTargetPos = new Vector3();
			if (MSDirectionExtensions.HasValue(direction, MSDirection.Left)) {
				turnTargetPos.x = cachTrans.position.x - Random.Range(moveCustomMinTarget[i].x, moveCustomMaxTarget[i].x);
			} else if (MSDirectionExtensions.HasValue(direction, MSDirection.Right)) {
				turnTargetPos.x = cachTrans.position.x + Random.Range(moveCustomMinTarget[i].x, moveCustomMaxTarget[i].x);
			}
			turnTargetPos.y = cachTrans.position.y + Random.Range(moveCustomMinTarget[i].y, moveCustomMaxTarget[i].y);
			turnTargetPos.z = targetPos.z;
			moveTurnTarget.Add(turnTargetPos);
		}
		moveTurnTarget.Add(targetPos);
	}

    /// <summary>
    /// 更新最后目标位置
    /// </summary>
	private void UpdateTargetPosition()
	{
		// The final target lies on the launch row, pushed left or right by the chosen offset's x;
		// without setPoints the offset is 700.
		Vector3 castPos = base.transform.position;
		Vector3 currOffsetPosition = new Vector3(700, 0, 0);
		if (targetPosList.Count > 0)
		{
			if (isOrder) // 顺序飞
            {
                currOffsetPosition = targetPosList[bulletIndex];
			}
			else // 乱序飞
            {
                // The random pick is redrawn while it equals the bullet's own index, unless there
                // is only one entry.
                int index = Random.Range(0, targetPosList.Count);
				while (index == bulletIndex && targetPosList.Count > 1)
				{
                    index = Random.Range(0, targetPosList.Count);
				}
				currOffsetPosition = targetPosList[index];
			}
		}
		
		if (MSDirectionExtensions.HasValue(direction, MSDirection.Left))
		{
			castPos.x -= currOffsetPosition.x;
		} else if (MSDirectionExtensions.HasValue(direction, MSDirection.Right))
		{
			castPos.x += currOffsetPosition.x;
		}

		targetPos = castPos;
	}

    /// <summary>
    /// 根据速度曲线移动
    /// </summary>
	private void SetAnimationCurve()
	{
		// Only the first AnimCurve of a child ComplexVariable is used; without one, the speed
		// rises linearly.
		ComplexVariable complexVariable = gameObject.GetComponentInChildren<ComplexVariable> ();
		if (complexVariable == null) {
			return;
		}
		if (complexVariable.AnimCurve == null || complexVariable.AnimCurve.Length < 1) {
			return;
		}
		speedCurve = complexVariable.AnimCurve[0];
	}
}
