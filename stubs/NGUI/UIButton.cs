// Stand-in for NGUI: the clickable controls. UIButtonColor tints its target widget by state
// (normal, hover, pressed, disabled); UIButton runs its onClick list on OnClick while enabled;
// UIButtonScale grows its target on hover and press; UIToggle flips its value on OnClick,
// keeps one toggle of a group on and runs onChange; UIPlayTween plays the tweens of a group.
// A button or toggle without a collider counts as enabled while the script is enabled.
using System.Collections.Generic;
using UnityEngine;

public class UIButtonColor : UIWidgetContainer
{
	public enum State { Normal, Hover, Pressed, Disabled }

	public GameObject tweenTarget;
	public Color hover = new Color(0.88f, 0.78f, 0.59f, 1f);
	public Color pressed = new Color(0.72f, 0.64f, 0.48f, 1f);
	public Color disabledColor = Color.grey;
	public float duration = 0.2f;

	protected Color mDefaultColor = Color.white;
	protected bool mInitDone = false;
	protected UIWidget mWidget;
	protected State mState = State.Normal;
	protected bool mHovered = false;

	public Color defaultColor
	{
		get
		{
			if (!mInitDone) OnInit();
			return mDefaultColor;
		}
		set
		{
			if (!mInitDone) OnInit();
			mDefaultColor = value;
			if (mState == State.Normal) UpdateColor(true);
		}
	}

	public virtual bool isEnabled { get { return enabled; } set { enabled = value; } }

	protected virtual void OnInit ()
	{
		mInitDone = true;
		if (tweenTarget == null) tweenTarget = gameObject;
		mWidget = tweenTarget.GetComponent<UIWidget>();
		if (mWidget != null) mDefaultColor = mWidget.color;
	}

	protected virtual void Awake ()
	{
		if (!mInitDone) OnInit();
	}

	protected virtual void OnEnable ()
	{
		if (!mInitDone) OnInit();
		SetState(isEnabled ? State.Normal : State.Disabled, true);
	}

	protected virtual void OnHover (bool isOver)
	{
		mHovered = isOver;
		if (isEnabled) SetState(isOver ? State.Hover : State.Normal, false);
	}

	protected virtual void OnPress (bool isPressed)
	{
		if (isEnabled) SetState(isPressed ? State.Pressed : (mHovered ? State.Hover : State.Normal), false);
	}

	public void SetState (State state, bool instant)
	{
		if (!mInitDone) OnInit();
		mState = state;
		UpdateColor(instant);
	}

	/// <summary>
	/// Gives the target widget the colour of the current state, at once or by a colour tween.
	/// </summary>
	public void UpdateColor (bool instant)
	{
		if (!mInitDone) OnInit();
		if (mWidget == null) return;
		Color c = mDefaultColor;
		if (mState == State.Hover) c = hover;
		else if (mState == State.Pressed) c = pressed;
		else if (mState == State.Disabled) c = disabledColor;

		if (instant || duration <= 0f)
		{
			TweenColor tc = tweenTarget.GetComponent<TweenColor>();
			if (tc != null) tc.enabled = false;
			mWidget.color = c;
		}
		else TweenColor.Begin(tweenTarget, duration, c);
	}
}

public class UIButton : UIButtonColor
{
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	public override bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			Collider col = GetComponent<Collider>();
			return col == null || col.enabled;
		}
		set
		{
			if (isEnabled == value) return;
			Collider col = GetComponent<Collider>();
			if (col != null) col.enabled = value;
			else enabled = value;
			SetState(value ? State.Normal : State.Disabled, false);
		}
	}

	/// <summary>
	/// Adds a delegate to onClick (once); a one-shot delegate leaves after its first click.
	/// </summary>
	public void AddOnClickEvent (GameObject go, EventDelegate del)
	{
		EventDelegate.Add(onClick, del);
	}

	protected virtual void OnClick ()
	{
		if (current == null && isEnabled)
		{
			current = this;
			EventDelegate.Execute(onClick);
			current = null;
		}
	}
}

public class UIButtonScale : MonoBehaviour
{
	public Transform tweenTarget;
	public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
	public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
	public float duration = 0.2f;

	Vector3 mScale;
	bool mStarted = false;

	void Start ()
	{
		if (mStarted) return;
		mStarted = true;
		if (tweenTarget == null) tweenTarget = transform;
		mScale = tweenTarget.localScale;
	}

	void OnDisable ()
	{
		if (mStarted && tweenTarget != null)
		{
			TweenScale tc = tweenTarget.GetComponent<TweenScale>();
			if (tc != null) { tc.value = mScale; tc.enabled = false; }
		}
	}

	void OnPress (bool isPressed)
	{
		if (!enabled) return;
		Start();
		TweenScale.Begin(tweenTarget.gameObject, duration, isPressed ? Vector3.Scale(mScale, pressed) : mScale);
	}

	void OnHover (bool isOver)
	{
		if (!enabled) return;
		Start();
		TweenScale.Begin(tweenTarget.gameObject, duration, isOver ? Vector3.Scale(mScale, hover) : mScale);
	}
}

public class UIToggle : UIWidgetContainer
{
	public static BetterList<UIToggle> list = new BetterList<UIToggle>();
	public static UIToggle current;

	/// <summary>
	/// Toggles of the same non-zero group are exclusive: turning one on turns the others off.
	/// </summary>
	public int group = 0;
	public UIWidget activeSprite;
	public bool startsActive = false;
	public bool optionCanBeNone = false;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	bool mIsActive = true;
	bool mStarted = false;

	public bool value
	{
		get { return mStarted ? mIsActive : startsActive; }
		set
		{
			if (!mStarted) startsActive = value;
			// A group keeps one toggle on unless it may have none.
			else if (group == 0 || value || optionCanBeNone) Set(value);
		}
	}

	public bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			Collider col = GetComponent<Collider>();
			return col == null || col.enabled;
		}
		set
		{
			Collider col = GetComponent<Collider>();
			if (col != null) col.enabled = value;
			else enabled = value;
		}
	}

	void OnEnable () { list.Add(this); }

	void OnDisable () { list.Remove(this); }

	/// <summary>
	/// Applies the starting value and tells the onChange listeners about it.
	/// </summary>
	void Start ()
	{
		if (mStarted) return;
		mStarted = true;
		mIsActive = !startsActive;
		Set(startsActive);
	}

	void OnClick ()
	{
		if (enabled && isEnabled) value = !value;
	}

	public void Set (bool state)
	{
		if (!mStarted)
		{
			mIsActive = state;
			startsActive = state;
			if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
			return;
		}
		if (mIsActive == state) return;

		if (group != 0 && state)
		{
			UIToggle[] all = new UIToggle[list.size];
			System.Array.Copy(list.buffer, all, list.size);
			for (int i = 0; i < all.Length; ++i)
				if (all[i] != this && all[i].group == group) all[i].Set(false);
		}

		mIsActive = state;
		if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;

		UIToggle prev = current;
		current = this;
		EventDelegate.Execute(onChange);
		current = prev;
	}
}

public class UIPlayTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public int tweenGroup = 0;
	public bool includeChildren = false;

	/// <summary>
	/// Plays, forward or back, every tween of the group on the target (and its children).
	/// </summary>
	public void Play (bool forward)
	{
		GameObject go = tweenTarget == null ? gameObject : tweenTarget;
		if (!go.activeSelf) go.SetActive(true);
		UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>(true) : go.GetComponents<UITweener>();
		for (int i = 0; i < tweens.Length; ++i)
			if (tweens[i].tweenGroup == tweenGroup) tweens[i].Play(forward);
	}
}
