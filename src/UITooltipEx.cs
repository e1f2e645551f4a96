/*
 * Extends the tooltip so it fades and scales toward a target visibility and sizes its background
 * to the text plus borders and serialized padding. SetText sets the target to 1 for non-empty text
 * and to 0 otherwise, and Update eases the current value toward it each frame. SetText also places
 * the tooltip at the mouse, clamped so it stays on screen.
 */
using UnityEngine;

public class UITooltipEx : UITooltip
{
    [SerializeField]
    private int _adjustSizeX;

    [SerializeField]
    private int _adjustSizeY;

    protected override void Update()
    {
        if (mCurrent == mTarget)
			return;

        // Lerping by deltaTime times appearSpeed eases rather than moving linearly. Snapping once
        // within 0.001 lets the early return stop further updates.
        mCurrent = Mathf.Lerp(mCurrent, mTarget, RealTime.deltaTime * appearSpeed);

        if (Mathf.Abs(mCurrent - mTarget) < 0.001f)
			mCurrent = mTarget;

        // Squaring slows the start of the fade: a value of 0.5 gives alpha 0.25.
        SetAlpha(mCurrent * mCurrent);

        if (scalingTransitions)
        {
            Vector3 offset = mSize * 0.25f;
			offset.y = -offset.y;

            // Scale runs from 1.5 when hidden to 1 when fully shown, and 0.5 gives 1.25.
            float _scaleValue = 1.5f - mCurrent * 0.5f;

            Vector3 _scalePos = Vector3.one * _scaleValue;

            mTrans.localScale = _scalePos;
        }
    }


    protected override void SetText(string tooltipText)
    {
        if (text != null && !string.IsNullOrEmpty(tooltipText))
        {
            mTarget = 1f;

            if (text != null) text.text = tooltipText;

            mPos = Input.mousePosition;

            // Keep the tooltip within the screen bounds
            Transform trans = text.transform;
            Vector3 textPos = trans.localPosition;
            Vector3 textScale = trans.localScale;

            mSize = (Vector3)text.printedSize;

            mSize.x *= textScale.x;
            mSize.y *= textScale.y;

            if (background != null)
            {
                Vector4 _border = background.border;
                // Width is the text width plus both side borders plus twice the gap between the
                // left border and the text. Text 100 wide with borders of 10 and x at 15 gives 130
                // before _adjustSizeX; height works the same way with the text's negated y.
                mSize.x += _border.x + _border.z + (textPos.x - _border.x) * 2;
                mSize.y += _border.y + _border.w + (-textPos.y - _border.y) * 2;
                background.width = Mathf.RoundToInt(mSize.x + _adjustSizeX);
                background.height = Mathf.RoundToInt(mSize.y + _adjustSizeY);
            }

            if (uiCamera != null)
            {
                // The mouse position becomes a 0..1 viewport value, and maxScreenPos is the
                // tooltip size as a viewport fraction taken from the camera's orthographic size. x
                // is capped so the right edge stays on screen, and y is kept at least the height
                // so the bottom edge does too.
                mPos.x = Mathf.Clamp01(mPos.x / Screen.width);
                mPos.y = Mathf.Clamp01(mPos.y / Screen.height);
                float _orthographicSize = uiCamera.orthographicSize / mTrans.parent.lossyScale.y;
                float _innerPxSize = Screen.height * 0.5f / _orthographicSize;

                Vector2 maxScreenPos = new Vector2(_innerPxSize * mSize.x / Screen.width, _innerPxSize * mSize.y / Screen.height);

                mPos.x = Mathf.Min(mPos.x, 1f - maxScreenPos.x);

                mPos.y = Mathf.Max(mPos.y, maxScreenPos.y);

                mTrans.position = uiCamera.ViewportToWorldPoint(mPos);
                // Reading localPosition back makes the final assignment below keep the
                // camera-based placement.
                mPos = mTrans.localPosition;
            }
            else
            {
                // Without a UI camera, the same clamping is done in pixels. The origin then moves
                // from the screen's lower-left corner to its centre.
                if (mPos.x + mSize.x > Screen.width) mPos.x = Screen.width - mSize.x;
                if (mPos.y - mSize.y < 0f) mPos.y = mSize.y;

                mPos.x -= Screen.width * 0.5f;
                mPos.y -= Screen.height * 0.5f;
            }

            mTrans.localPosition = mPos;
        }
        else mTarget = 0f;
    }

    public void Show(string tooltipText)
    {
        SetText(tooltipText);
    }
}
