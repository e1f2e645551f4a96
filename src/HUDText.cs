/*
 * Shows short-lived floating text labels over a game object, animates each with HOTween and reuses
 * the labels afterwards. Add takes an Entry from Create, styles its UILabel, picks a start point
 * and path, then starts a scale or path tween and an alpha tween. One of these tweens calls
 * Entry.CompleteHud when it finishes, which marks the entry free again. Set hides every shown
 * entry before adding, so only the new text stays visible. After each Add the list is sorted by
 * movementStart, which sets the order in which Create reuses free entries.
 */
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("NGUI/Examples/HUD Text")]
public class HUDText : MonoBehaviour
{
	/// <summary>
	/// Pooled record for one label; isShow is true while the label is in use and false once Create
	/// may hand it out again.
	/// </summary>
	protected class Entry
	{
		public float time;

		public float stay;

		public float offset;

		public float val;

		public UILabel label;

		public Tweener _tweenPosition;

		public Tweener _tweenAlpha;

		public bool isShow;

		/// <summary>
		/// Sort key for the pool; time 10.0 with stay 1.5 gives 11.5.
		/// </summary>
		public float movementStart
		{
			get
			{
				return this.time + this.stay;
			}
		}

		/// <summary>
		/// Used as a parameterless tween completion callback; hiding by alpha leaves the label
		/// object in place for reuse.
		/// </summary>
		public void CompleteHud()
		{
			this.label.alpha = 0f;
			this.isShow = false;
		}

        /// <summary>
        /// Entry is not a MonoBehaviour, so the one-second delay runs on the GCoroutine singleton.
        /// </summary>
        public void DelayCompleteHud()
        {
            GCoroutine.GetInstance.StartCoroutine(hideHUD(1.0f));
        }

        private IEnumerator hideHUD(float time)
        {
            yield return new WaitForSeconds(time);

            CompleteHud();
        }
	}

	/// <summary>
	/// Waypoints and start point for the next Add; SetRandomPath or the fixed upward path overwrite
	/// them, and PathFrom lets callers set the start.
	/// </summary>
	private Vector3[] _pathPoint;

	private Vector3 _pathFrom;

    /// <summary>
    /// The four presets mirror each other about x = 0 (far right, near right, near left, far left)
    /// and rise to heights 100 and 150 from their matching _pathFrom.
    /// </summary>
    private readonly Vector3[] _pathPoint1 = new Vector3[]
	{
		new Vector3(40f, 100f, 0f),
		new Vector3(150f, 150f, 0f)
	};

    private readonly Vector3[] _pathPoint2 = new Vector3[]
	{
		new Vector3(12f, 100f, 0f),
		new Vector3(60f, 150f, 0f)
	};

    private readonly Vector3[] _pathPoint3 = new Vector3[]
	{
		new Vector3(-12f, 100f, 0f),
		new Vector3(-60f, 150f, 0f)
	};

    private readonly Vector3[] _pathPoint4 = new Vector3[]
	{
		new Vector3(-40f, 100f, 0f),
		new Vector3(-150f, 150f, 0f)
	};

    private readonly Vector3 _pathFrom1 = new Vector3(40f, 0f, 0f);

    private readonly Vector3 _pathFrom2 = new Vector3(12f, 0f, 0f);

    private readonly Vector3 _pathFrom3 = new Vector3(-12f, 0f, 0f);

    private readonly Vector3 _pathFrom4 = new Vector3(-40f, 0f, 0f);

	public Font font;

	public UILabel.Effect effect = UILabel.Effect.Outline;

	private List<HUDText.Entry> mList = new List<HUDText.Entry>();

	/// <summary>
	/// Only used to give each newly created label a distinct name.
	/// </summary>
	private int counter;

	private int _lastRandom;

	public Vector3 PathFrom
	{
		get
		{
			return this._pathFrom;
		}
		set
		{
			this._pathFrom = value;
		}
	}

	private static int Comparison(HUDText.Entry a, HUDText.Entry b)
	{
		if (a.movementStart < b.movementStart)
		{
			return -1;
		}
		if (a.movementStart > b.movementStart)
		{
			return 1;
		}
		return 0;
	}

	public bool isVisible
	{
		get
		{
			for (int i = 0; i < this.mList.Count; i++)
			{
				if (this.mList[i].isShow)
				{
					return true;
				}
			}
			return false;
		}
	}

	/// <summary>
	/// Creates one entry at startup with size 0 and a 0.01 s stay, so the pool already holds a
	/// label before the first real Add.
	/// </summary>
	private void Awake()
	{
		this.Set("1", Color.white, 0.01f, 0, true);
	}

	/// <summary>
	/// Reuses the first free entry in sorted order, otherwise adds a new UILabel child; either way
	/// the entry returns with isShow true.
	/// </summary>
	private HUDText.Entry Create()
	{
		for (int i = 0; i < this.mList.Count; i++)
		{
			if (!this.mList[i].isShow)
			{
				this.mList[i].isShow = true;
				return this.mList[i];
			}
        }

		HUDText.Entry entry = new HUDText.Entry();
		entry.isShow = true;
		entry.time = Time.realtimeSinceStartup;
		entry.label = NGUITools.AddWidget<UILabel>(base.gameObject);
		entry.label.name = this.counter.ToString();
		entry.label.effectStyle = this.effect;
		entry.label.trueTypeFont = this.font;
		entry.label.overflowMethod = UILabel.Overflow.ResizeFreely;
		entry.label.effectDistance = new Vector2(0.6f, 0.6f);
		entry.label.cachedTransform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
		this.mList.Add(entry);
		this.counter++;
		return entry;
	}

	/// <summary>
	/// Hides all shown entries first, so after this call only the new text is visible.
	/// </summary>
	public void Set(object _obj, Color _c, float _stayDuration, int size = 20, bool randomPos = true)
	{
		for (int i = 0; i < this.mList.Count; i++)
		{
			if (this.mList[i].isShow)
			{
				this.mList[i].CompleteHud();
			}
		}
		this.Add(_obj, _c, _stayDuration, size, randomPos);
	}

	/// <summary>
	/// Floats and ints are shown rounded, so 12.6f reads "13"; any other object, strings included,
	/// shows its ToString text.
	/// </summary>
	public void Add(object obj, Color c, float stayDuration, int size = 20, bool randomPos = true)
	{
		if (!base.enabled)
            return;
			
        bool hasValue = false;
        float val = 0f;
        if (obj is float)
        {
            hasValue = true;
            val = (float)obj;
        }
        else if (obj is int)
        {
            hasValue = true;
            val = (int)obj;
        }
        else if (obj is string)
        {
            hasValue = false;
        }

		HUDText.Entry entry = this.Create();
		entry.isShow = true;
		entry.stay = stayDuration;
		entry.val = val;
        entry.time = Time.realtimeSinceStartup;
        entry.label.effectStyle = this.effect;
        entry.label.effectDistance = new Vector2(0.6f, 0.6f);
        entry.label.trueTypeFont = this.font;
        entry.label.applyGradient = true;

        // The second palette colour becomes the gradient bottom, giving a two-tone fill.
        entry.label.color = GetRealColor(c);
        entry.label.gradientBottom = GetOutlineColor(c);

		entry.label.transform.localPosition = Vector3.zero;
        // localScale.x / lossyScale.x equals 1 over the parent's x scale, so with a parent scale
        // of 0.002 the local scale becomes 500 and the world scale 1.
        entry.label.transform.localScale = new Vector3(1, 1, 1) * entry.label.transform.localScale.x / entry.label.transform.lossyScale.x;
        entry.label.fontSize = size;
        entry.label.effectColor = Color.black;

		if (hasValue)
		{
			entry.label.text = Mathf.RoundToInt(entry.val).ToString();
		}
		else
		{
			entry.label.text = obj.ToString();
		}

		// A reused entry may still be animating from its last use; killing both tweens stops them
		// fighting the new ones.
		if (HOTween.IsTweening(entry.label.transform))
		{
			HOTween.Kill(entry._tweenPosition);
			HOTween.Kill(entry._tweenAlpha);
		}
		entry.isShow = true;
		entry.label.alpha = 1f;
        // Without a random path, the single waypoint lies 50 units above the current start point.
        if (randomPos)
            this.SetRandomPath();
        else
            _pathPoint = new Vector3[] { _pathFrom + new Vector3(0.0f, 50f, 0.0f) };

		entry.label.transform.localPosition = this._pathFrom;

        if (randomPos)
        {
            // Moves along the curve and grows to twice the world scale set above after a 0.1 s
            // delay; completion hides the entry, so stayDuration sets how long it shows.
            entry._tweenPosition = HOTween.To(entry.label.transform, stayDuration, new TweenParms().Prop("localPosition", new PlugVector3Path(_pathPoint, PathType.Curved), false).Prop("localScale", new Vector3(2f, 2f, 2f) * entry.label.transform.localScale.x / entry.label.transform.lossyScale.x, false).Delay(0.1f).Loops(1, LoopType.Yoyo).Ease(EaseType.EaseOutSine).OnComplete(new TweenDelegate.TweenCallback(entry.CompleteHud)));
            // EaseInQuint keeps the label almost opaque for most of stayDuration and fades it near
            // the end.
            entry._tweenAlpha = HOTween.To(entry.label, stayDuration, new TweenParms().Prop("alpha", 0, false).Delay(0.1f).Loops(1, LoopType.Yoyo).Ease(EaseType.EaseInQuint));

        }
        else
        {
            // Only scale is tweened here, so the label stays at its start point.
            entry._tweenPosition = HOTween.To(entry.label.transform, stayDuration, new TweenParms().Prop("localScale", new Vector3(2f, 2f, 2f) * entry.label.transform.localScale.x / entry.label.transform.lossyScale.x, false).Ease(EaseType.EaseOutSine));
            // Here the fade sets when the entry is hidden, not stayDuration: a 1.2 s wait plus a 1
            // s fade frees it about 2.2 s after Add.
            entry._tweenAlpha = HOTween.To(entry.label, 1.0f, new TweenParms().Prop("alpha", 0, false).Delay(1.2f).Ease(EaseType.EaseInQuint).OnComplete(new TweenDelegate.TweenCallback(entry.CompleteHud)));
        }

		this.mList.Sort(new Comparison<HUDText.Entry>(HUDText.Comparison));
    }

	private void SetRandomPath()
	{
		// Int Range excludes its max and yields 0 to 2. Index 3 occurs only when a roll of 2
		// repeats the last pick, and a repeated 0 or 1 becomes 1 or 2.
		int num = UnityEngine.Random.Range(0, 3);
		this._pathPoint = this._pathPoint1;
		if (num == this._lastRandom)
		{
			num = ++num % 4;
		}
		switch (num)
		{
		case 0:
			this._pathPoint = this._pathPoint1;
			this._pathFrom = this._pathFrom1;
			break;
		case 1:
			this._pathPoint = this._pathPoint2;
			this._pathFrom = this._pathFrom2;
			break;
		case 2:
			this._pathPoint = this._pathPoint3;
			this._pathFrom = this._pathFrom3;
			break;
		case 3:
			this._pathPoint = this._pathPoint4;
			this._pathFrom = this._pathFrom4;
			break;
		}
		this._lastRandom = num;
	}

    /// <summary>
    /// Blue and any colour outside the presets come out white.
    /// </summary>
    public Color GetRealColor(Color c)
    {
        if (c == Color.red)
            return new Color(255f / 255f, 19f / 255f, 19f / 255f);
        else if (c == Color.white)
            return new Color(255f / 255f, 255f / 255f, 255f / 255f);
        else if (c == Color.yellow)
            return new Color(254f / 255f, 238f / 255f, 58f / 255f);
        else if (c == Color.green)
            return new Color(0f / 255f, 254f / 255f, 0f / 255f);
        else if (c == Color.blue)
            return new Color(255f / 255f, 255f / 255f, 255f / 255f);
        
        return Color.white;
    }

    /// <summary>
    /// Any colour outside the presets gives white.
    /// </summary>
    public Color GetOutlineColor(Color c)
    {
        if (c == Color.red)
            return new Color(255f / 255f, 88f / 255f, 26f / 255f);
        else if (c == Color.white)
            return new Color(178f / 255f, 178f / 255f, 178f / 255f);
        else if (c == Color.yellow)
            return new Color(254f / 255f, 163f / 255f, 0f / 255f);
        else if (c == Color.green)
            return new Color(84f / 255f, 224f / 255f, 201f / 255f);
        else if (c == Color.blue)
            return new Color(135f / 255f, 206f / 255f, 250f / 255f); 
      
        return  Color.white;
    }
    
    /// <summary>
    /// Walking backwards keeps RemoveAt from shifting entries not yet visited. Entries with a
    /// destroyed label are dropped, and the rest only turn transparent while keeping isShow.
    /// </summary>
    private void OnDisable()
    {
        int i = this.mList.Count;
        while (i > 0)
        {
            HUDText.Entry entry = this.mList[--i];
            if (entry.label!=null)
                entry.label.alpha = 0f;
            else
            {
                mList.RemoveAt(i);
            }
        }
    }
}
