/*
 * Places this object at a screen edge, corner or centre in UIRoot units when Reposition is called,
 * then shifts it by a fraction of the screen size and by fixed pixels. The Unity callbacks here
 * are empty, so the position changes only through Reposition. The result is written as local
 * position, measured from the parent's origin.
 */
using UnityEngine;

public class UIAnchorLayout : MonoBehaviour
{
    public enum Layout
    {
        BottomLeft,
        Left,
        TopLeft,
        Top,
        TopRight,
        Right,
        BottomRight,
        Bottom,
        Center
    }

    public Layout layout = Layout.Center;
    public Vector2 relativeOffset = Vector2.zero;
    public Vector2 pixelOffset = Vector2.zero;

    // Use this for initialization
    protected void Awake()
    {
    }

    protected void Start()
    {
    }

    protected void Update()
    {
    }

    public void Reposition()
    {
        UIRoot uiRoot = GameObject.FindObjectOfType(typeof(UIRoot)) as UIRoot;
        Vector3 deltaPosition = Vector3.zero;

        if (uiRoot != null)
        {
            // Converts screen pixels to UIRoot virtual units; with activeHeight 640 on a 1920×1280
            // screen the scale is 0.5, which gives width 960 and height 640.
            float scale = (float)uiRoot.activeHeight / Screen.height;
            int height = Mathf.CeilToInt(Screen.height * scale);
            int width = Mathf.CeilToInt(Screen.width * scale);

            // Each case takes half the width or height with a sign; in that example TopRight gives
            // (480, 320) and Bottom gives (0, -320).
            switch (layout)
            {
                case Layout.Bottom:
                    {
                        deltaPosition = new Vector3(0f, -height * 0.5f, 0f);
                        break;
                    }
                case Layout.BottomLeft:
                    {
                        deltaPosition = new Vector3(-width * 0.5f, -height * 0.5f, 0f);
                        break;
                    }
                case Layout.BottomRight:
                    {
                        deltaPosition = new Vector3(width * 0.5f, -height * 0.5f, 0f);
                        break;
                    }
                case Layout.Center:
                    {
                        deltaPosition = new Vector3(0f, 0f, 0f);
                        break;
                    }
                case Layout.Left:
                    {
                        deltaPosition = new Vector3(-width * 0.5f, 0f, 0f);
                        break;
                    }
                case Layout.Right:
                    {
                        deltaPosition = new Vector3(width * 0.5f, 0f, 0f);
                        break;
                    }
                case Layout.Top:
                    {
                        deltaPosition = new Vector3(0f, height * 0.5f, 0f);
                        break;
                    }
                case Layout.TopLeft:
                    {
                        deltaPosition = new Vector3(-width * 0.5f, height * 0.5f, 0f);
                        break;
                    }
                case Layout.TopRight:
                    {
                        deltaPosition = new Vector3(width * 0.5f, height * 0.5f, 0f);
                        break;
                    }
            }

            // relativeOffset is a fraction of the screen size: (0.1, 0) adds 96 units in x when
            // the width is 960.
            deltaPosition = new Vector3(deltaPosition.x + relativeOffset.x * width,
                deltaPosition.y + relativeOffset.y * height,
                0f);
            // pixelOffset is added last, without scaling.
            deltaPosition = new Vector3(deltaPosition.x + pixelOffset.x,
                deltaPosition.y + pixelOffset.y,
                0f);
        }

        // Without a UIRoot the delta stays zero, so both offsets are ignored and the object moves
        // to its parent's origin.
        transform.localPosition = deltaPosition;
    }
}
