/*
 * Aims each spread tracking bullet at its own jittered end point ahead of the caster, and hands
 * steering to a TraceTarget once the base movement finishes. The end point starts 1500 along x in
 * the facing direction and 400 below the cast height. It then gets a random offset within the
 * setPoints entry chosen by bullet index.
 */
using UnityEngine;
using System.Collections.Generic;

// 散弹跟踪子弹

public class BulletGuideMultipleMissileTrace : BulletGuidedMissleTrace {
	private TraceTarget traceTarget;
	private int bulletIndex;
	private int waveIndex;
	private int bulletCount;

	private Vector3 endPos = Vector3.zero;
	private List<Vector3> targetOffset = new List<Vector3>();
	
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
	
	public override void Init (BulletManager manager, ResBullet res, Skill skill, int teamID, Vector3 castPos, Vector3 targetPos)
	{
		base.Init (manager, res, skill, teamID, castPos, targetPos);
		endPos = Vector3.zero;
		bulletCount = skill.BulletCount;
		endPos = new Vector3(1500, -400);
		targetOffset = skill.Res.setPoints;
		
		if (MSDirectionExtensions.HasValue(skill.CurrDir, MSDirection.Right))
		{
			endPos.x = castPos.x + endPos.x;
		}
		else if (MSDirectionExtensions.HasValue(skill.CurrDir, MSDirection.Left))
		{
			endPos.x = castPos.x - endPos.x;
		}
		
		float r1 = 0.0f;
		float r2 = 0.0f;
		float r3 = 0.0f;
		if(targetOffset.Count > 0)
		{
			// bulletIndex wraps with modulo, so 5 bullets over 3 entries use 0, 1, 2, 0, 1. Each
			// axis is jittered within plus or minus that entry's value.
			r1 = Random.Range(-targetOffset[bulletIndex % targetOffset.Count].x, targetOffset[bulletIndex % targetOffset.Count].x);
			r2 = Random.Range(-targetOffset[bulletIndex % targetOffset.Count].y, targetOffset[bulletIndex % targetOffset.Count].y);
			r3 = Random.Range(-targetOffset[bulletIndex % targetOffset.Count].z, targetOffset[bulletIndex % targetOffset.Count].z);
		}
		endPos.x += r1;
		endPos.y = castPos.y + endPos.y + r2;
		endPos.z = castPos.z + endPos.z + r3;
		
		traceTarget = new TraceTarget(this.transform, endPos);
		// The tracker moves at 40% of the bullet speed.
		traceTarget.SetData(this.MotionType, this.QuitType, GetParamByEQuitType(this.QuitType), this.Speed * 0.4f, null);
	}
	
	protected override void Motion (float time)
	{
		// Until the base class sets _finishedMove, this Motion does nothing.
		if (!_finishedMove) {
			return;
		}
		traceTarget.UpdateData(time);
	}
}
