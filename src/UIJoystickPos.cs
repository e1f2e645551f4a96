/*
 * On Start, places the joystick's parent at local (50, 70) and activates it; helpers test whether
 * a touch lies in the lower-left screen region, move the stick there, and deactivate it one
 * end-of-frame later.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 這是做在UI上的Script
/// </summary>
public class UIJoystickPos : MonoBehaviour
{
    public UIJoystick joyStickButton;

    public int joyStickRadius = 100;

    public float xRange = 0.4f;
    public float yRange = 0.4f;

    private GameObject _parent;
    private UIRoot _uiRoot;

	private int _joyStickTouchId = -1;


    void Start()
    {
        if (joyStickButton)
        {
            _parent = joyStickButton.transform.parent.gameObject;
            _uiRoot = NGUITools.FindInParents<UIRoot>(joyStickButton.gameObject);
        }

        _parent.transform.localPosition = new Vector3(50f, 70f, 0.0f);

        // 初始時就把parent活化
        _parent.SetActive(true);
    }

    void Update()
    {
    }

    bool canShowTouch(Vector2 screenPos)
    {
        Vector2 viewPort = UICamera.currentCamera.ScreenToViewportPoint(screenPos);

        // Exclusive viewport fractions: with 0.4 for both, only touches in the left 40 percent and
        // bottom 40 percent qualify.
        return viewPort.x > 0 && viewPort.x < xRange && viewPort.y > 0 && viewPort.y < yRange;
    }

    void showJoyStick(Vector2 screenPos)
    {
		if (joyStickButton && _uiRoot)
		{
			// The knob's local offset, divided by pixelSizeAdjustment into screen pixels, is
			// subtracted so the knob lands on the touch; Max keeps the point at least
			// joyStickRadius pixels from the left and bottom edges.
			float originOffsetX = joyStickButton.transform.localPosition.x / _uiRoot.pixelSizeAdjustment;
			float originOffsetY = joyStickButton.transform.localPosition.y / _uiRoot.pixelSizeAdjustment;

			//判斷是否出界
			float x = Mathf.Max(screenPos.x, joyStickRadius) - originOffsetX;
			float y = Mathf.Max(screenPos.y, joyStickRadius) - originOffsetY;

			Vector3 wp = UICamera.currentCamera.ScreenToWorldPoint(new Vector3(x, y));
			_parent.transform.position = wp;

			_parent.SetActive(true);
		}
    }

    void hideJoyStick()
    {
        StartCoroutine(delayHideJoyStick());
    }

    IEnumerator delayHideJoyStick()
    {
        yield return new WaitForEndOfFrame();

        if (_parent)
        {
            _parent.SetActive(false);
        }
    }
}
