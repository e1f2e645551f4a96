/*
 * Picks the stand animation "Stand_1_" to "Stand_7_" from the angle between world right and the
 * vector to the target's center. It uses the same bands as TurretSevenDirectionAttackState, so
 * standing and shooting use matching direction numbers.
 */
using UnityEngine;
public class TurretSevenDirectionStandState : StandState
{
	public TurretSevenDirectionStandState()
	{
	}

	protected override void CreateAnimationName()
	{
		AnimationName = "Stand_4_";

		// 判断朝向哪个方向
		if (StateController.Owner.Target != null)
		{
			Vector3 baseVec = StateController.Owner.Target.Center.position - StateController.Owner.CachedTrans.position;
			int angle = (int)MSUtil.ContAngle(Vector3.right, baseVec);

			// An angle of 345 or above gives direction 1. For example, 300 falls in the 285–315
			// band and gives "Stand_3_", while 100 matches no band and keeps "Stand_4_".
			if (345 <= angle)
			{
				AnimationName = "Stand_1_";
			}
			else if (180 <= angle && angle <= 195)
			{
				AnimationName = "Stand_7_";
			}
			else if (angle <= 225 && angle >= 195)
			{
				AnimationName = "Stand_6_";
			}
			else if (angle <= 255 && angle >= 225)
			{
				AnimationName = "Stand_5_";
			}
			else if (angle <= 285 && angle >= 255)
			{
				AnimationName = "Stand_4_";
			}
			else if (angle <= 315 && angle >= 285)
			{
				AnimationName = "Stand_3_";
			}
			else if (angle <= 345 && angle >= 315)
			{
				AnimationName = "Stand_2_";
			}
		}
	}

}
