// Stand-in for NGUI: value controls. UIProgressBar keeps a 0..1 value (snapped to steps when
// it has some), shows it by the fill or draw region of its foreground widget and runs onChange
// when it changes; UISlider and UIScrollBar (with its bar size) build on it; UIInput keeps a
// typed string, filtered by its validation and cut at its character limit, shows it on its
// label and runs onChange.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
	public enum FillDirection { LeftToRight, RightToLeft, BottomToTop, TopToBottom }

	public static UIProgressBar current;

	public Transform thumb;
	public int numberOfSteps = 0;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected UIWidget mBG;
	[SerializeField] protected UIWidget mFG;
	[SerializeField] protected float mValue = 1f;
	[SerializeField] protected FillDirection mFill = FillDirection.LeftToRight;

	protected bool mIsDirty = false;

	/// <summary>
	/// How much the shown value changed with the last assignment (new minus old).
	/// </summary>
	protected float mDeviation = 0f;

	public UIWidget foregroundWidget { get { return mFG; } set { mFG = value; mIsDirty = true; } }

	public UIWidget backgroundWidget { get { return mBG; } set { mBG = value; mIsDirty = true; } }

	public FillDirection fillDirection { get { return mFill; } set { mFill = value; mIsDirty = true; } }

	public bool isHorizontal { get { return mFill == FillDirection.LeftToRight || mFill == FillDirection.RightToLeft; } }

	public bool isInverted { get { return mFill == FillDirection.RightToLeft || mFill == FillDirection.TopToBottom; } }

	public float value
	{
		get
		{
			if (numberOfSteps > 1) return Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
			return mValue;
		}
		set
		{
			float v = Mathf.Clamp01(value);
			if (mValue == v) return;
			float before = this.value;
			mValue = v;
			float after = this.value;
			if (before == after) return;
			mDeviation = after - before;
			ForceUpdate();
			if (current == null)
			{
				current = this;
				EventDelegate.Execute(onChange);
				current = null;
			}
		}
	}

	public float alpha
	{
		get
		{
			if (mFG != null) return mFG.alpha;
			if (mBG != null) return mBG.alpha;
			return 1f;
		}
		set
		{
			if (mFG != null) mFG.alpha = value;
			if (mBG != null) mBG.alpha = value;
			if (thumb != null)
			{
				UIWidget w = thumb.GetComponent<UIWidget>();
				if (w != null) w.alpha = value;
			}
		}
	}

	protected virtual void Start () { ForceUpdate(); }

	/// <summary>
	/// Shows the value on the foreground: a filled sprite gets it as fill amount, any other
	/// widget draws only that share of itself from the start side.
	/// </summary>
	public virtual void ForceUpdate ()
	{
		mIsDirty = false;
		if (mFG == null) return;
		float v = value;
		UIBasicSprite sprite = mFG as UIBasicSprite;
		if (sprite != null && sprite.type == UIBasicSprite.Type.Filled)
		{
			sprite.fillDirection = isHorizontal ? UIBasicSprite.FillDirection.Horizontal : UIBasicSprite.FillDirection.Vertical;
			sprite.invert = isInverted;
			sprite.fillAmount = v;
		}
		else if (isHorizontal)
		{
			mFG.drawRegion = isInverted ? new Vector4(1f - v, 0f, 1f, 1f) : new Vector4(0f, 0f, v, 1f);
		}
		else
		{
			mFG.drawRegion = isInverted ? new Vector4(0f, 1f - v, 1f, 1f) : new Vector4(0f, 0f, 1f, v);
		}
	}
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UISlider
{
	[SerializeField] protected float mSize = 1f;

	/// <summary>
	/// Share of the content that is visible, 0..1.
	/// </summary>
	public float barSize
	{
		get { return mSize; }
		set { mSize = Mathf.Clamp01(value); }
	}
}

public class UIInput : MonoBehaviour
{
	public enum Validation { None, Integer, Float, Alphanumeric, Username, Name, Filename }

	public static UIInput current;

	public UILabel label;
	public int characterLimit = 0;
	public Validation validation = Validation.None;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected string mValue = "";

	public string value
	{
		get { return mValue; }
		set
		{
			string v = Validate(value ?? "");
			if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
			if (v == mValue) return;
			mValue = v;
			if (label != null) label.text = v;
			UIInput prev = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = prev;
		}
	}

	/// <summary>
	/// Drops the characters the validation does not allow: digits with a leading minus for
	/// Integer (and one point for Float), letters and digits for Alphanumeric, lower-case
	/// letters, digits and '_' for Username, letters, spaces and apostrophes for Name, and
	/// path-unsafe characters for Filename.
	/// </summary>
	string Validate (string text)
	{
		if (validation == Validation.None) return text;
		StringBuilder sb = new StringBuilder();
		bool point = false;
		char[] bad = System.IO.Path.GetInvalidFileNameChars();
		for (int i = 0; i < text.Length; ++i)
		{
			char c = text[i];
			bool ok;
			switch (validation)
			{
				case Validation.Integer: ok = char.IsDigit(c) || (c == '-' && sb.Length == 0); break;
				case Validation.Float:
					ok = char.IsDigit(c) || (c == '-' && sb.Length == 0) || (c == '.' && !point);
					if (c == '.' && ok) point = true;
					break;
				case Validation.Alphanumeric: ok = char.IsLetterOrDigit(c); break;
				case Validation.Username: c = char.ToLowerInvariant(c); ok = char.IsLetterOrDigit(c) || c == '_'; break;
				case Validation.Name: ok = char.IsLetter(c) || c == ' ' || c == '\''; break;
				default: ok = System.Array.IndexOf(bad, c) < 0; break;
			}
			if (ok) sb.Append(c);
		}
		return sb.ToString();
	}
}
