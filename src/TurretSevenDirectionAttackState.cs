/*
 * Chooses one of seven shot animations, "Shot_1_" to "Shot_7_", from the angle between world right
 * and the vector to the target's center. Without a target, or for an angle that no band covers,
 * "Shot_4_" stays.
 */
using UnityEngine;
using Spine;

public class TurretSevenDirectionAttackState : TurretAttackState
{
	public TurretSevenDirectionAttackState()
	{
	}

	protected override void CreateAnimationName()
	{
		AnimationName = "Shot_4_";

		// 判断朝向哪个方向
		if (StateController.Owner.Target != null)
		{
			Vector3 baseVec = StateController.Owner.Target.Center.position - StateController.Owner.CachedTrans.position;
			// The angle is truncated to int before the band checks. Bands share their end points
			// and the first match wins: 195 gives "Shot_7_", 225 gives "Shot_6_", 270 gives
			// "Shot_4_", and angles under 180 keep the default.
			int angle = (int)MSUtil.ContAngle(Vector3.right, baseVec);

			if (345 <= angle)
			{
				AnimationName = "Shot_1_";
			}
			else if (180 <= angle && angle <= 195)
			{
				AnimationName = "Shot_7_";
			}
			else if (angle <= 225 && angle >= 195)
			{
				AnimationName = "Shot_6_";
			}
			else if (angle <= 255 && angle >= 225)
			{
				AnimationName = "Shot_5_";
			}
			else if (angle <= 285 && angle >= 255)
			{
				AnimationName = "Shot_4_";
			}
			else if (angle <= 315 && angle >= 285)
			{
				AnimationName = "Shot_3_";
			}
			else if (angle <= 345 && angle >= 315)
			{
				AnimationName = "Shot_2_";
			}
		}
	}
}
