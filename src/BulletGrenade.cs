/*
 * Throws a grenade along a Bezier arc from the cast point to the target, then keeps it descending,
 * and lets it bounce off ground a limited number of times. Init calls Reset to set up the arc, and
 * FixedUpdate advances a curve parameter scaled by Speed. A ground contact within MaxReboundNum
 * calls setRebound, which starts a shorter arc from the current spot and lowers the damping ratio.
 * Other contacts go to the base hit handling.
 */
using UnityEngine;
using System;

public class BulletGrenade : NewBullet
{
    public bool SentMessage = false;
    public Action<GameObject> OnArrive = null;
    public float DelayTime = 0;
    private float _accumulateTime = 0;
    private float _accumulateDelayTime = 0;
    public Vector3 CurvesControlValue = Vector3.zero;
    public bool dropEnd = false;
    public bool IsMoveDown = true;
    private Vector3 _moveDistance;
    private float _dampingRatio; // 阻尼系数
    private int curReboundNum;

    public override void Init (BulletManager manager, ResBullet res, Skill skill, int teamID, Vector3 castPos, Vector3 targetPos)
    {
        base.Init (manager, res, skill, teamID, castPos, targetPos);
        Reset ();
    }

    protected override void OnTriggerEnter (Collider other)
    {
        if (_isHited)
        {
            return;
        }

        // Ground contacts count as bounces, not hits, until curReboundNum reaches MaxReboundNum.
        if (curReboundNum < Res.MaxReboundNum && other.tag == "Ground")
        {
            setRebound();
            curReboundNum++;
            return;
        }

        base.OnTriggerEnter(other);
    }

    protected override void FixedUpdate ()
    {
		base.FixedUpdate ();

    	if (isDelay) {
    		return;
    	}

    	// This is the curve-parameter step: with Speed 200 and a frame time of 0.02,
    	// 200*0.02*0.005 = 0.02 per step.
    	float deltaTime = Speed * Time.deltaTime * 0.005f;

		// DelayTime is used up in the same scaled units before the arc starts.
		if (this.DelayTime > 0.00001 && _accumulateDelayTime < this.DelayTime)
		{
			_accumulateDelayTime += deltaTime;
			return;
		}

		if (!dropEnd)
		{
			this._accumulateTime += deltaTime;
			Vector3 v = GBezier.CubicBezier1D(CastPos, TargetPos, CastPos, CastPos + CurvesControlValue, this._accumulateTime); // 目标位置有可能被改变
			v.z -= 10;

			// Once the arc drops below the lower of the start and target heights, the grenade
			// switches to the descending phase.
			float floorHeight = Mathf.Min(this.CastPos.y, this.TargetPos.y);
			if (v.y < floorHeight)
			{
				dropEnd = true;
				return;
			}

			this._cachedTrans.position = v;
		}
		else if (IsMoveDown)
		{
			_accumulateTime += deltaTime;

			// Each step pulls the target lower, so the curve keeps going down past the original
			// landing point.
			this.targetPos.y -= deltaTime * Speed * 2;
			Vector3 v = GBezier.CubicBezier1D(CastPos, TargetPos, CastPos, CastPos + CurvesControlValue, this._accumulateTime);
			v.z = TargetPos.z - 1;
			this._cachedTrans.position = v; 
		}
		else if (!SentMessage && this.OnArrive != null)
		{
			// With IsMoveDown off, the landed grenade invokes OnArrive once; SentMessage blocks
			// any repeat.
			SentMessage = true;
			this.OnArrive(this.gameObject);
		}
	}

    public void Reset()
	{
        if (enabled == false)
        {
            return;
        }

		this.Speed = skill.Res.BulletSpeed;
		this._accumulateTime = 0;
		this._accumulateDelayTime = 0;
		this.SentMessage = false;
		this.dropEnd = false;
		this._moveDistance = this.TargetPos - this.CastPos;
		// The control point is half the horizontal distance and half of BezierHeight, with any
		// rise added when the target is higher. For example, height 200 and a rise of 50 give y =
		// 150.
		this.CurvesControlValue.x = this._moveDistance.x / 2;
		this.CurvesControlValue.y = this.Res.BezierHeight / 2;

		//目标点高于投掷点 落下位置在目标位置上方，抛物体最高点按照最大高度加上上下位置的差
		if (_moveDistance.y > 0)
			CurvesControlValue.y = CurvesControlValue.y + _moveDistance.y;
		this.curReboundNum = 0;
		this._dampingRatio = this.Res.ReboundMaxRatio; // 阻尼系数
	}

	public void setRebound()
	{
		_accumulateTime = 0;
		SentMessage = false;
		dropEnd = false;

		if (TargetPos.x > CastPos.x) // 正方向
		{
			// Each bounce covers the original horizontal distance scaled by the current damping
			// ratio, measured from where the grenade touched down.
			TargetPos = new Vector3(transform.position.x + _moveDistance.x * _dampingRatio, transform.position.y, transform.position.z);
		}
		else // 负方向
		{
			TargetPos = new Vector3(transform.position.x + _moveDistance.x * _dampingRatio, transform.position.y, transform.position.z);
		}

        targetPos.y = transform.position.y;
		
		CastPos = transform.position;

		CurvesControlValue.x = _moveDistance.x / 2;
		CurvesControlValue.y = Res.BezierHeight / 3;

		//目标点高于投掷点 落下位置在目标位置上方，抛物体最高点按照最大高度加上上下位置的差
		if (_moveDistance.y > 0)
			CurvesControlValue.y = CurvesControlValue.y + _moveDistance.y;

		// The ratio shrinks on each bounce and stops at 0: 0.6, then 0.4, then 0.2 with a step of
		// 0.2.
		_dampingRatio -= Res.ReboundMinusRatio;
		if (_dampingRatio < 0)
		{
			_dampingRatio = 0;
		}
	}
}
