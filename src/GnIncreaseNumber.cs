/*
 * Moves a value of T from a source to a destination over a duration, using GDuration for timing
 * and TArithmetic for the math.
 */
using UnityEngine;
using Arithmetic;
public class GnIncreaseNumber<T, TArithmetic> where T : struct where TArithmetic : IMath<T>, IConversionProvider<T>, new()
{
	T _sorceNumber;
	T _destNumber;
	T _between;
	GDuration _duration;
	TArithmetic _arithmetic;

	public GnIncreaseNumber()
	{
		_duration = new GDuration();
		_arithmetic = new TArithmetic();
		_between = _arithmetic.Zero;
		_sorceNumber = _arithmetic.Zero;
		_destNumber = _arithmetic.Zero;
	}

	public T dest
	{
		get { return _destNumber; }
	}

	public T sorce
	{
		get { return _sorceNumber; }
	}

	// avaliabe between the duration is running
	public T current
	{
		get 
		{
			float temp = _arithmetic.ConvertToFloat(_between);
			// Example: Start(2, 10, 20) sets the difference to 10; a factor of 0.5 gives 10 + 5 =
			// 15, and any factor above 0.9 returns 20 directly.
			if(_duration.FactorAuto > 0.9f)
			{
				return _destNumber;
			}
			
			var inc = _arithmetic.ConvertFrom(temp * _duration.FactorAuto);
			return _arithmetic.Add(_sorceNumber, inc);
		}
	}

	public void Start(float duration, T sorce, T dest)
	{
		_duration.Start(duration);
		_sorceNumber = sorce;
		_destNumber = dest;
		_between = _arithmetic.Subtract(dest, sorce);
	}
}
