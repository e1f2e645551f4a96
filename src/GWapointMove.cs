using UnityEngine;

/// <summary>
/// Moves the object along a path of waypoints, given as offsets from where it stands when
/// StartPath is called, at Speed units a second; with Loop it goes round again from the first.
/// </summary>
public class GWapointMove : MonoBehaviour
{
	public Vector3[] Waypoints = new Vector3[0];
	public float Speed = 100f;
	public bool Loop = true;

	Vector3 _origin;
	int _index;
	bool _moving = false;

	public void StartPath()
	{
		_origin = transform.localPosition;
		_index = 0;
		_moving = Waypoints != null && Waypoints.Length > 0;
	}

	void Update()
	{
		if (!_moving)
		{
			return;
		}

		float step = Speed * Time.deltaTime;
		// One frame may pass several close waypoints, but goes round the path at most once.
		for (int n = 0; n < Waypoints.Length && _moving; n++)
		{
			Vector3 target = _origin + Waypoints[_index];
			Vector3 offset = target - transform.localPosition;
			float distance = offset.magnitude;
			if (distance > step)
			{
				transform.localPosition += offset * (step / distance);
				return;
			}

			transform.localPosition = target;
			step -= distance;
			_index++;
			if (_index >= Waypoints.Length)
			{
				_index = 0;
				_moving = Loop;
			}
			if (step <= 0f)
			{
				return;
			}
		}
	}

	void OnDisable()
	{
		_moving = false;
	}
}
