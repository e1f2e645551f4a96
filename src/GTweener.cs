using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the game's own tweens. While enabled, Update waits out delay, then moves a factor from 0
/// to 1 over duration seconds of game time, shapes it by animationCurve and hands it to OnUpdate.
/// At 1 the tween disables itself, runs the callbacks added with AddOnFinished, then sends
/// callWhenFinished to eventReceiver with this tweener as the argument.
/// </summary>
public abstract class GTweener : MonoBehaviour
{
	public delegate void FinishedCallback();

	public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
	public float delay = 0f;
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;

	List<FinishedCallback> _onFinished = new List<FinishedCallback>();
	bool _started = false;
	float _startTime = 0f;
	float _factor = 0f;

	/// <summary>
	/// How far along the tween is, 0 at the start and 1 at the end.
	/// </summary>
	public float factor
	{
		get { return _factor; }
	}

	protected virtual void Update()
	{
		if (!_started)
		{
			// The delay counts from the first update, so a delay set right after Begin still holds.
			_started = true;
			_startTime = Time.time + delay;
		}
		if (Time.time < _startTime) return;

		_factor += duration > 0f ? Time.deltaTime / duration : 1f;
		if (_factor >= 1f)
		{
			_factor = 1f;
			Sample(_factor);
			enabled = false;
			Finished();
		}
		else
		{
			Sample(_factor);
		}
	}

	void Sample(float t)
	{
		OnUpdate(animationCurve != null ? animationCurve.Evaluate(t) : t);
	}

	/// <summary>
	/// Callbacks added while the callbacks run wait for the next end.
	/// </summary>
	void Finished()
	{
		FinishedCallback[] callbacks = _onFinished.ToArray();
		for (int i = 0; i < callbacks.Length; ++i)
		{
			callbacks[i]();
		}
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
		{
			eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		}
	}

	protected abstract void OnUpdate(float factor);

	public void AddOnFinished(FinishedCallback callback)
	{
		if (callback != null && !_onFinished.Contains(callback))
		{
			_onFinished.Add(callback);
		}
	}

	public void ClearOnFinished()
	{
		_onFinished.Clear();
	}

	/// <summary>
	/// Gets (or adds) the tween of type T on go and starts it from 0 over duration. The receiver,
	/// message and delay are cleared; added callbacks stay until ClearOnFinished.
	/// </summary>
	protected static T Begin<T>(GameObject go, float duration) where T : GTweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null)
		{
			comp = go.AddComponent<T>();
		}
		comp._started = false;
		comp._factor = 0f;
		comp.duration = duration;
		comp.delay = 0f;
		comp.eventReceiver = null;
		comp.callWhenFinished = null;
		comp.enabled = true;
		return comp;
	}
}
