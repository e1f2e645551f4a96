/*
 * Despawns a moving object once it is more than 80% of Distance away from the start position
 * passed in through OnSetInfo. For example, 1000 gives 800, and in PVP Awake multiplies it
 * tenfold, giving 8000.
 */
using UnityEngine;

public class GObjectDistanceDespawner : GObjectDespawner 
{
	public float Distance = 1000;
	private Vector3 _startPosition;
	private Transform _cachedTrans;
	protected override void OnEnable()
	{
		base.OnEnable();
	}

	void Awake()
	{
		if (InstanceManager.GetInstance.GameState == GameStateType.GamePVP )
		{
			Distance *= 10;
		}
		_cachedTrans = transform;
	}

	void OnSetInfo(IGDircetionMoveInfo move)
	{
		_startPosition = move.StartPosition;
	}

	void Update()
	{
		float distance = Vector3.Distance(_cachedTrans.position, _startPosition);

		if (distance > Distance * 0.8f)
		{
            Despawn();
		}
	}
}
