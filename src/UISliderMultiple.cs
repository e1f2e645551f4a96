/*
 * Draws one slider value as several stacked layers: the value scaled by MultipleNum gives a whole
 * part that becomes the layer index, and a fractional part that fills the visible foreground. Two
 * foreground widgets swap places by index parity, so the one underneath shows a full previous
 * layer. ForceUpdate recomputes the fill and starts a trailing animation on AnimBG when the
 * deviation is negative. Update then shrinks that trail each frame and re-derives the layer index.
 * Index changes raise OnSliderIndexValueChange, which updates the "xN" label.
 */
using UnityEngine;

public delegate void SliderIndexValueChange(int index);
/// <summary>
/// 滑杆在有倍数的时候使用。
/// </summary>
public class UISliderMultiple : UISlider
{

	public UIWidget mFGFirst;
	public UIWidget mFGScecond;

	public UIWidget AnimBG;
	public UILabel MultipleNumLb;

	public int MultipleNum = 1;
	public float NewValue;

	public float SpeedFactor = 0.5f;//暂定默认值为0.5

	private float _speed;
	/// <summary>
	/// Negative while AnimBG is still trailing behind a decrease; zero when idle.
	/// </summary>
	private float _curDeviation = 0;

	private bool _forceValue = false;

	private int _curSliderIndex = 0;

	public event SliderIndexValueChange OnSliderIndexValueChange;
	public int CurSliderIndex
	{
		get{return _curSliderIndex;}
		set
		{
			if (_curSliderIndex == value)
			{
				return;
			}
			_curSliderIndex = value;

			if(mFGScecond != null && mFGFirst != null)
			{
				// Parity picks the top sprite so consecutive layers alternate, e.g. MultipleNum 3,
				// index 0: 0 != 1, so mFGFirst is on top.
				if (_curSliderIndex % 2 != MultipleNum % 2)
				{
					mFG = mFGFirst;
					mFG.depth = mBG.depth + 3;
					AnimBG.depth = mBG.depth + 2;
					mFGScecond.depth = mBG.depth + 1;
					SetView(mFGScecond, 1);
					// At index 0 there is no lower layer to show beneath the top sprite.
					mFGScecond.gameObject.SetActive(!(_curSliderIndex == 0));
				}
				else
				{
					mFG = mFGScecond;
					mFG.depth = mBG.depth + 3;
					AnimBG.depth = mBG.depth + 2;
					mFGFirst.depth = mBG.depth + 1;
					SetView(mFGFirst, 1);
					mFGFirst.gameObject.SetActive(!(_curSliderIndex == 0));
				}
				// The sprite now on top shows the current layer's share.
				SetView(mFG, NewValue);
			}

			if (OnSliderIndexValueChange != null)
			{
				OnSliderIndexValueChange(value);
			}
		}
	}

	public void Awake()
	{
		if (mFGFirst != null)
		{
			mFG = mFGFirst;
		}

		OnSliderIndexValueChange += OnTextChange;
	}

	public void OnDestroy()
	{
		OnSliderIndexValueChange -= OnTextChange;
	}

	void OnTextChange(int index)
	{
		if(MultipleNumLb != null)
		{
            MultipleNumLb.text = string.Format("x{0}", index + 1);
		}
	}

	public override void ForceUpdate ()
	{
		// Fractional share of the current layer, e.g. value 0.5 with MultipleNum 3 gives 1.5, so
		// NewValue is 0.5; a full value stays 1 instead of wrapping to 0.
		NewValue = ((value * MultipleNum) % 1f);
		if (value == 1)
		{
			NewValue = 1;
		}

		mIsDirty = false;

		OnTextChange(CurSliderIndex);

		SetView(mFG, NewValue);
		if(_curDeviation == 0)
		{
			AnimBG.drawRegion = mFG.drawRegion;
			AnimBG.enabled = (NewValue > 0.001f);
		}

		if(MultipleNum <= 0){ 
			return;
		}

		if (mDeviation == 0) { 
			return;
		}

		// An increase, or a value set through SetForceValue, snaps the trail to the new value with
		// no animation.
		if (mDeviation > 0 || _forceValue)
		{
			_curDeviation = 0;
			SetView(AnimBG, NewValue);
			_forceValue = false;
			return;
		} 
		else if (_curDeviation < 0) 
		{
			// A further decrease during an animation lengthens the trail that remains.
			_curDeviation += mDeviation * MultipleNum;
		} 
		else
		{
			_curDeviation = mDeviation * MultipleNum;
		}

		// Update adds deltaTime / _speed, so the whole gap closes in SpeedFactor seconds (0.5 by
		// default).
		_speed = SpeedFactor / Mathf.Abs(_curDeviation);
	}

	protected void Update()
	{
		// Counts the trail as part of the value, e.g. 3 * 0.5 - (-0.6) - 0.001 gives index 2 until
		// the trail ends.
		CurSliderIndex = (int)(MultipleNum * value - _curDeviation - 0.001f);
		AnimBG.gameObject.SetActive(_curDeviation != 0);

		if (_curDeviation >= 0) return;

		_curDeviation += Time.deltaTime / _speed;

		if(mFG != null)
		{
            // Hides the foreground while the trail (NewValue - _curDeviation) runs past the end of
            // the current layer.
            mFG.gameObject.SetActive(-_curDeviation < 1 - NewValue);
		}

		if (_curDeviation < 0)
		{
			// E.g. NewValue 0.2 with deviation -0.5 draws AnimBG to 0.7.
			SetView(AnimBG, NewValue - _curDeviation);
		} 
		else
		{
			_curDeviation = 0;
			AnimBG.drawRegion = mFG.drawRegion;
			AnimBG.enabled = (NewValue > 0.00001f);
		}
	}

	public void SetForceValue(float v)
	{
		_forceValue = true;
		value = v;
	}

	private void SetView(UIWidget uwt, float v)
	{
		if(uwt == null)
		{
			return;
		}

		UIBasicSprite sprite = uwt as UIBasicSprite;

		if (isHorizontal)
		{
			if (sprite != null && sprite.type == UIBasicSprite.Type.Filled)
			{
				// Naive support for horizontal fill type sprites
				if (sprite.fillDirection == UIBasicSprite.FillDirection.Horizontal ||
					sprite.fillDirection == UIBasicSprite.FillDirection.Vertical)
				{
					sprite.fillDirection = UIBasicSprite.FillDirection.Horizontal;
					sprite.invert = isInverted;
				}
				sprite.fillAmount = GetDeviationPerc(v);
			}
			else
			{
                uwt.drawRegion = isInverted ? new Vector4(GetDeviationPerc(1f - v), 0f, 1f, 1f) : new Vector4(0f, 0f, GetDeviationPerc(v), 1f);
                uwt.enabled = NewValue > 0.001f;
			}
		}
		else if (sprite != null && sprite.type == UIBasicSprite.Type.Filled)
		{
			// Naive support for vertical fill type sprites
			if (sprite.fillDirection == UIBasicSprite.FillDirection.Horizontal ||
				sprite.fillDirection == UIBasicSprite.FillDirection.Vertical)
			{
				sprite.fillDirection = UIBasicSprite.FillDirection.Vertical;
				sprite.invert = isInverted;
			}
			sprite.fillAmount = GetDeviationPerc(v);
		}
		else
		{
			uwt.drawRegion = isInverted ? new Vector4(0f, GetDeviationPerc(1f - v), 1f, 1f) : new Vector4(0f, 0f, 1f, GetDeviationPerc(v));
            uwt.enabled = NewValue > 0.001f;
		}
	}

	
	/// <summary>
	/// Wraps values of 1 or more into one layer: 1.25 becomes 0.25, while exactly 1 or 2 stays at
	/// 1.
	/// </summary>
	private float GetDeviationPerc(float per)
	{
		if (per < 1)
		{
			return per;
		}

		if (per % 1f == 0)
		{
			return 1f;
		}

		return (per % 1f);
	}

	public void OnEnable()
	{
		// -1 matches no real index, so the next Update passes the setter's equality check and
		// redoes the depths and the label.
		_curSliderIndex = -1;
	}
}
