/*
 * Moves this object toward Target plus Offset at Speed units per second, with z pinned to -10, and
 * reports IsArrived from the x gap.
 */
using UnityEngine;

public class GGameObjectTracer : MonoBehaviour
{
    [HideInInspector]
	public Transform Target = null;

    public Vector3 Offset = Vector3.zero;
    public float Speed = 200.0f;
    
    private Transform _cachedTrans;
    private bool _isArrived = false;

    public bool IsArrived
    {
        get { return _isArrived; }
    }

	void Awake()
	{
		_cachedTrans = transform;
	}

    void Update()
    {
        if (Target != null)
        {
            Vector3 result = Target.position + Offset - _cachedTrans.position;
            // Only the signed x gap is tested, so a target to the left (negative x) also counts as
            // arrived.
            if (result.x < 10)
            {
                _isArrived = true;
            }
            else
            {
                _isArrived = false;
            }
            result = result.normalized * Time.deltaTime * Speed;
            Vector3 pos = _cachedTrans.position + result;
            pos.z = -10;
            _cachedTrans.position = pos;
        }
    }
}
