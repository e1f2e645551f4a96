/*
 * Moves from StartPos, reset on each enable, along Direction at Speed units per second, and stops
 * at the first ground-tagged contact; Speed 100 over a 0.02 s frame moves 2 units.
 */
using UnityEngine;

public class GGroundHitterNew : MonoBehaviour
{
	protected bool _isHited = false;
	public float Speed = 100f;
	public Vector3 StartPos = Vector3.zero;
	public Vector3 Direction = Vector3.down;

	protected void OnEnable()
	{
		_isHited = false;
		transform.localPosition = StartPos;
	}

	void OnTriggerEnter(Collider other)
	{
		if (_isHited)
			return;
		if (other.tag.IsGround())
		{
			_isHited = true;
		}
	}

	public void Update()
	{
		if (!_isHited)
			transform.Translate(Time.deltaTime * Direction * Speed);
	}
}
