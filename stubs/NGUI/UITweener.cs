// Stand-in for NGUI: UITweener and the tweens src uses (TweenAlpha, TweenPosition, TweenScale,
// TweenColor). A tween is a MonoBehaviour: while enabled, its Update waits out the delay, then
// moves a factor from 0 to 1 (or back) over duration seconds (unscaled time when
// ignoreTimeScale), shapes it by the method and animation curve, and sets its value between
// from and to. When a one-way run ends it disables itself and runs onFinished, then sends
// callWhenFinished to eventReceiver.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }
	public enum Style { Once, Loop, PingPong }

	public static UITweener current;

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
	public bool ignoreTimeScale = true;
	public float delay = 0f;
	public float duration = 1f;
	public int tweenGroup = 0;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	public GameObject eventReceiver;
	public string callWhenFinished;

	bool mStarted = false;
	float mStartTime = 0f;
	float mFactor = 0f;
	bool mForward = true;

	/// <summary>
	/// How far along the tween is, 0 at from and 1 at to.
	/// </summary>
	public float tweenFactor
	{
		get { return mFactor; }
		set { mFactor = Mathf.Clamp01(value); }
	}

	protected virtual void Update ()
	{
		float delta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
		float time = ignoreTimeScale ? RealTime.time : Time.time;

		if (!mStarted)
		{
			mStarted = true;
			mStartTime = time + delay;
		}
		if (time < mStartTime) return;

		float step = duration > 0f ? delta / duration : 1f;
		mFactor += mForward ? step : -step;

		if (style == Style.Loop)
		{
			if (mFactor > 1f || mFactor < 0f) mFactor -= Mathf.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = Mathf.Clamp01(2f - mFactor); mForward = false; }
			else if (mFactor < 0f) { mFactor = Mathf.Clamp01(-mFactor); mForward = true; }
		}

		if (style == Style.Once && (mFactor >= 1f || mFactor <= 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;
			Finished();
		}
		else Sample(mFactor, false);
	}

	/// <summary>
	/// Runs the finish handlers with UITweener.current set. Handlers added while they run wait
	/// for the next end; one-shot handlers leave the list.
	/// </summary>
	void Finished ()
	{
		UITweener prev = current;
		current = this;
		EventDelegate[] handlers = onFinished.ToArray();
		for (int i = 0; i < handlers.Length; ++i)
		{
			EventDelegate del = handlers[i];
			if (del == null) continue;
			del.Execute();
			if (del.oneShot) onFinished.Remove(del);
		}
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		current = prev;
	}

	/// <summary>
	/// Sets the value for a factor, shaped by the method and the animation curve.
	/// </summary>
	public void Sample (float factor, bool isFinished)
	{
		float val = Mathf.Clamp01(factor);
		switch (method)
		{
			case Method.EaseIn: val = 1f - Mathf.Cos(val * Mathf.PI * 0.5f); break;
			case Method.EaseOut: val = Mathf.Sin(val * Mathf.PI * 0.5f); break;
			case Method.EaseInOut: val = val - Mathf.Sin(val * Mathf.PI * 2f) / (Mathf.PI * 2f); break;
			case Method.BounceIn: val = 1f - Bounce(1f - val); break;
			case Method.BounceOut: val = Bounce(val); break;
		}
		OnUpdate(animationCurve != null ? animationCurve.Evaluate(val) : val, isFinished);
	}

	/// <summary>
	/// Falls to 1 with three ever smaller bounces.
	/// </summary>
	static float Bounce (float t)
	{
		const float k = 7.5625f;
		if (t < 1f / 2.75f) return k * t * t;
		if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return k * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return k * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return k * t * t + 0.984375f;
	}

	protected abstract void OnUpdate (float factor, bool isFinished);

	public void Play (bool forward)
	{
		mForward = forward;
		enabled = true;
	}

	public void PlayForward () { Play(true); }

	public void PlayReverse () { Play(false); }

	/// <summary>
	/// Puts the tween back at the start of its current direction; the delay is waited again.
	/// </summary>
	public void ResetToBeginning ()
	{
		mStarted = false;
		mFactor = mForward ? 0f : 1f;
		Sample(mFactor, false);
	}

	/// <summary>
	/// Plays one more whole run forward, from the start.
	/// </summary>
	public void PlayForwardOnceMore ()
	{
		mForward = true;
		ResetToBeginning();
		Play(true);
	}

	/// <summary>
	/// Plays one more whole run backward, from the end.
	/// </summary>
	public void PlayReverseOnceMore ()
	{
		mForward = false;
		ResetToBeginning();
		Play(false);
	}

	public void SetOnFinished (EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }

	public void SetOnFinished (EventDelegate del) { EventDelegate.Set(onFinished, del); }

	public void AddOnFinished (EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }

	public void AddOnFinished (EventDelegate del) { EventDelegate.Add(onFinished, del); }

	public void RemoveOnFinished (EventDelegate del) { EventDelegate.Remove(onFinished, del); }

	/// <summary>
	/// Gets (or adds) the tween of type T on go and starts it forward from 0 over duration.
	/// Its finish handlers stay.
	/// </summary>
	public static T Begin<T> (GameObject go, float duration) where T : UITweener
	{
		T comp = null;
		T[] comps = go.GetComponents<T>();
		for (int i = 0; i < comps.Length; ++i)
			if (comps[i].tweenGroup == 0) { comp = comps[i]; break; }
		if (comp == null) comp = go.AddComponent<T>();

		comp.mStarted = false;
		comp.mFactor = 0f;
		comp.mForward = true;
		comp.duration = duration;
		comp.style = Style.Once;
		comp.eventReceiver = null;
		comp.callWhenFinished = null;
		comp.enabled = true;
		return comp;
	}

	/// <summary>
	/// A tween begun with no duration jumps to its end at once and does not run.
	/// </summary>
	protected static void EndIfInstant (UITweener comp, float duration)
	{
		if (duration > 0f) return;
		comp.mFactor = 1f;
		comp.Sample(1f, true);
		comp.enabled = false;
	}
}

/// <summary>
/// Tweens the alpha of the widget or panel on the object (or of its renderer's material).
/// </summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	UIRect mRect;
	bool mCached = false;

	public float value
	{
		get
		{
			Cache();
			if (mRect != null) return mRect.alpha;
			Renderer r = GetComponent<Renderer>();
			return r != null ? r.material.color.a : 1f;
		}
		set
		{
			Cache();
			if (mRect != null) { mRect.alpha = value; return; }
			Renderer r = GetComponent<Renderer>();
			if (r != null) { Color c = r.material.color; c.a = value; r.material.color = c; }
		}
	}

	void Cache ()
	{
		if (mCached && mRect != null) return;
		mCached = true;
		mRect = GetComponent<UIRect>();
	}

	protected override void OnUpdate (float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }

	public static TweenAlpha Begin (GameObject go, float duration) { return Begin(go, duration, go.GetComponent<TweenAlpha>() != null ? go.GetComponent<TweenAlpha>().to : 1f); }

	public static TweenAlpha Begin (GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, duration);
		comp.from = comp.value;
		comp.to = alpha;
		EndIfInstant(comp, duration);
		return comp;
	}
}

/// <summary>
/// Tweens the local (or world) position of the object.
/// </summary>
public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;
	public bool worldSpace = false;

	public Vector3 value
	{
		get { return worldSpace ? transform.position : transform.localPosition; }
		set
		{
			if (worldSpace) transform.position = value;
			else transform.localPosition = value;
		}
	}

	protected override void OnUpdate (float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

	public static TweenPosition Begin (GameObject go, float duration, Vector3 pos) { return Begin(go, duration, pos, false); }

	public static TweenPosition Begin (GameObject go, float duration, Vector3 pos, bool worldSpace)
	{
		TweenPosition comp = UITweener.Begin<TweenPosition>(go, duration);
		comp.worldSpace = worldSpace;
		comp.from = comp.value;
		comp.to = pos;
		EndIfInstant(comp, duration);
		return comp;
	}
}

/// <summary>
/// Tweens the local scale of the object.
/// </summary>
public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	public Vector3 value
	{
		get { return transform.localScale; }
		set { transform.localScale = value; }
	}

	protected override void OnUpdate (float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

	public static TweenScale Begin (GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = UITweener.Begin<TweenScale>(go, duration);
		comp.from = comp.value;
		comp.to = scale;
		EndIfInstant(comp, duration);
		return comp;
	}
}

/// <summary>
/// Tweens the colour of the widget on the object, or of its renderer's material, or its light.
/// </summary>
public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	public Color value
	{
		get
		{
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) return w.color;
			Renderer r = GetComponent<Renderer>();
			if (r != null) return r.material.color;
			Light l = GetComponent<Light>();
			return l != null ? l.color : Color.black;
		}
		set
		{
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) { w.color = value; return; }
			Renderer r = GetComponent<Renderer>();
			if (r != null) { r.material.color = value; return; }
			Light l = GetComponent<Light>();
			if (l != null) l.color = value;
		}
	}

	protected override void OnUpdate (float factor, bool isFinished) { value = Color.Lerp(from, to, factor); }

	public static TweenColor Begin (GameObject go, float duration, Color color)
	{
		TweenColor comp = UITweener.Begin<TweenColor>(go, duration);
		comp.from = comp.value;
		comp.to = color;
		EndIfInstant(comp, duration);
		return comp;
	}
}
