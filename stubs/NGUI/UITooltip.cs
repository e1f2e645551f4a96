// Stand-in for NGUI: UITooltip, a label (with an optional background) that fades in at the
// pointer when given text and fades out when given none. Its fade, position and scale are
// worked out each frame; nothing is drawn.
using UnityEngine;

public class UITooltip : MonoBehaviour
{
	protected static UITooltip mInstance;

	public Camera uiCamera;
	public UILabel text;
	public UISprite background;
	public float appearSpeed = 10f;
	public bool scalingTransitions = true;

	protected Transform mTrans;
	protected float mTarget = 0f;
	protected float mCurrent = 0f;
	protected Vector3 mPos;
	protected Vector3 mSize = Vector3.zero;
	protected UIWidget[] mWidgets;

	protected virtual void Awake () { mInstance = this; }

	protected virtual void OnDestroy () { if (mInstance == this) mInstance = null; }

	protected virtual void Start ()
	{
		mTrans = transform;
		mWidgets = GetComponentsInChildren<UIWidget>();
		mPos = mTrans.localPosition;
		if (uiCamera == null) uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
		SetAlpha(0f);
	}

	/// <summary>
	/// Fades towards the target at appearSpeed per second, shrinking from 1.25 times its size
	/// as it appears, and stands at mPos (a viewport point when there is a UI camera).
	/// </summary>
	protected virtual void Update ()
	{
		if (mCurrent == mTarget) return;
		mCurrent = Mathf.MoveTowards(mCurrent, mTarget, RealTime.deltaTime * appearSpeed);
		SetAlpha(mCurrent);
		if (scalingTransitions) mTrans.localScale = Vector3.one * (1.25f - mCurrent * 0.25f);
		if (uiCamera != null)
		{
			Vector3 p = uiCamera.ViewportToWorldPoint(mPos);
			p.z = mTrans.position.z;
			mTrans.position = p;
		}
		else mTrans.localPosition = mPos;
	}

	protected virtual void SetAlpha (float val)
	{
		if (mWidgets == null) return;
		for (int i = 0; i < mWidgets.Length; ++i)
			if (mWidgets[i] != null) mWidgets[i].alpha = val;
	}

	/// <summary>
	/// Shows the text at the pointer, the background sized round it; empty text hides the tip.
	/// </summary>
	protected virtual void SetText (string tooltipText)
	{
		if (text == null || string.IsNullOrEmpty(tooltipText))
		{
			mTarget = 0f;
			return;
		}
		mTarget = 1f;
		text.text = tooltipText;
		mSize = text.printedSize;
		if (background != null)
		{
			Vector4 border = background.border;
			background.width = Mathf.RoundToInt(mSize.x + border.x + border.z);
			background.height = Mathf.RoundToInt(mSize.y + border.y + border.w);
		}
		mPos = Input.mousePosition;
		if (uiCamera != null)
		{
			mPos.x = Mathf.Clamp01(mPos.x / Screen.width);
			mPos.y = Mathf.Clamp01(mPos.y / Screen.height);
		}
		else
		{
			mPos.x -= Screen.width * 0.5f;
			mPos.y -= Screen.height * 0.5f;
		}
	}

	public static void ShowText (string tooltipText)
	{
		if (mInstance != null) mInstance.SetText(tooltipText);
	}
}
