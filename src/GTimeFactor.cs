using UnityEngine;

/// <summary>
/// How far a timed run has gone, as a factor from 0 to 1 of game time. Start begins a run of
/// duration seconds, counting passTime seconds as already gone; factor stays 0 until the first
/// Start and reads 1 once the run is over.
/// </summary>
[System.Serializable]
public class GTimeFactor
{
	float _startTime = 0f;
	float _duration = 0f;
	bool _started = false;

	public float duration
	{
		get { return _duration; }
	}

	public float factor
	{
		get
		{
			if (!_started)
			{
				return 0f;
			}
			if (_duration <= 0f)
			{
				return 1f;
			}
			return Mathf.Clamp01((Time.time - _startTime) / _duration);
		}
	}

	public void Start(float time)
	{
		Start(time, 0f);
	}

	public void Start(float time, float passTime)
	{
		_started = true;
		_duration = time;
		_startTime = Time.time - passTime;
	}
}
