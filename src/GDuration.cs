/*
 * Measures time since Start as a fraction of a duration in seconds, polled as progress from 0
 * upward.
 */
using UnityEngine;

[System.Serializable]
public class GDuration
{
	[SerializeField]
	float _duration;
	/// <summary>
	/// Holds 1/duration above one second, else the duration itself, so the getters reach the same
	/// ratio.
	/// </summary>
	float amountPerDelta;
	float startTime;
	
	public GDuration()
	{
		
	}

	public float Duration
	{	
		get
		{
			return _duration;
		}
		set
		{
			_duration = value;
			if(_duration > 1)
			{
				amountPerDelta = 1 / _duration;
			}
			else
			{
				amountPerDelta = _duration;
			}
		}
	}
	
	public float Factor
	{
		get
		{
				// Duration 4, 2 s elapsed: 0.25 × 2 = 0.5.
				return amountPerDelta * (Time.time - startTime);
		}
	}
	
	public float FactorForDecimal
	{
		get
		{
			if(amountPerDelta == 0)
			{
				return 0;
			}
			else
			{
				// Duration 0.5, 0.25 s elapsed: 0.25 / 0.5 = 0.5.
				return (Time.time - startTime) / amountPerDelta;
			}
		}
	}
	
	public float FactorForDecimal2
	{
		get
		{
			if(amountPerDelta == 0)
			{
				return 1;
			}
			else
			{
				return (Time.time - startTime) / amountPerDelta;
			}
		}
	}
	
	public float FactorAuto
	{
		get
		{
			if(_duration >= 1)
			{
				return Factor;
			}
			else
			{
				return FactorForDecimal;
			}
		}
	}
	
	public float FactorAuto2
	{
		get
		{
			if(_duration >= 1)
			{
				return Factor;
			}
			else
			{
				return FactorForDecimal2;
			}
		}
	}
	
	public bool IsTimesUp
	{
		get
		{
			// At zero duration FactorAuto stays 0, so this never turns true.
			return FactorAuto > 1;
		}
	}
	
	public void Start(float duration)
	{
		startTime = Time.time;
		Duration = duration;
	}
}
