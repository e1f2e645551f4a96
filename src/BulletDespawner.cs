/*
 * Despawns a bullet once it is farther than DistanceValue from the start position set by
 * OnSetInfo, or once TimeValue seconds have passed since that call.
 */
using UnityEngine;

public class BulletDespawner : GObjectDespawner
{
	[EnumFlags]
	private EDespawnType _autoDespawnType;
	
	public float DistanceValue = 1000f;
	public float TimeValue = 0f;

    private Vector3 _startPosition = Vector3.zero;

	private float _currentTime = 0f;
	
	private Transform _cachedTrans;
	
	void Awake()
	{
		_cachedTrans = transform;
	}
	
	void OnSetInfo(IGDircetionMoveInfo move)
	{
        _currentTime = 0f;
        _startPosition = move.StartPosition;
	}

	void Update()
	{
        if (_isDespawn)
            return;
        // A DistanceValue of 1 or less turns the distance check off, and a TimeValue of 0.001 or
        // less turns the timer off.
        if (DistanceValue > 1f && DistanceValue < Mathf.Abs(Vector3.Distance(_startPosition, _cachedTrans.position)))
        {
            Despawn();
        }
        else if(TimeValue > 0.001f)
        {
            _currentTime += Time.deltaTime;
            if (TimeValue < _currentTime)
            {
                Despawn();
            }
        }

	}
}
