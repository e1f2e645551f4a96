/*
 * Replaces any existing controller on this object with one chosen by the enemy data's AI type and
 * returns it. Unlisted types return null. The one-way controllers also receive the configured
 * start direction, and OneWayStop also receives the initial move setting.
 */
using UnityEngine;

public class EnemyControllerBinder : MSControllerBinderBase
{
	public override MSControllerBase Bind()
	{
		// 以前設定されていたものを削除する.
		DestroyAllExistingControllers();

		// The AI type comes from the MSEnemyData found on this object or its hierarchy by
		// FindComponentInChildren_Parent.
		MSEnemyData enemyData = MSUtil.FindComponentInChildren_Parent<MSEnemyData> (this.gameObject);

		// AI毎の設定
		switch (enemyData.Info.AIType) {
			// Both Fixed types share one controller, which checks AIType itself in Initialize and
			// UpdateAI.
			case EnemyAIType.Fixed:
			case EnemyAIType.FixedSame:
				return gameObject.AddComponent<FixedIdleController>();
			case EnemyAIType.Patrol:
				return gameObject.AddComponent<FixedPatrolController>();
			case EnemyAIType.PatrolAttack:
				return gameObject.AddComponent<FixedPatrolAttackController>();
			case EnemyAIType.Trace:
				return gameObject.AddComponent<EventsIdleController>();
			case EnemyAIType.Smart:
				return gameObject.AddComponent<SmartController>();
			case EnemyAIType.OneWay:
				MoveInOneWayController moveInOnewayController = gameObject.AddComponent<MoveInOneWayController>();
				moveInOnewayController.moveDirection = enemyData.Info.StartDirection;
				return moveInOnewayController;
			case EnemyAIType.OneWayStop:
				OneWayStopController oneWayController = gameObject.AddComponent<OneWayStopController>();
				oneWayController.moveDirection = enemyData.Info.StartDirection;
				oneWayController.initialMove = enemyData.Info.InitialMove;
				return oneWayController;
			// All three bat types share one controller, which reads AIType in Initialize to pick
			// its attack mode.
			case EnemyAIType.BatNormal:
			case EnemyAIType.BatNormalOne:
			case EnemyAIType.BatNormalMany:
				return gameObject.AddComponent<BatPatrolController> ();
			case EnemyAIType.Bomber:
				return gameObject.AddComponent<BomberController> ();
			case EnemyAIType.None:
				return gameObject.AddComponent<BoatCannon>();
		}

		return null;
	}
}
