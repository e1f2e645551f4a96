/*
 * Repeats a button's click while it is held: after half a second of continuous press it fires the
 * click and restarts the count, so clicks keep coming every half second until release.
 */
using UnityEngine;

public class UIButtonHoldDown : MonoBehaviour {

    private const float PRESS_DELAY = 0.5f;

    private UIButton button;

    private bool isPress;

    private float pressTime;


	// Use this for initialization
	void Awake () {
        button = this.gameObject.GetComponent<UIButton>();
	}

    void OnHold(GameObject go, bool state)
    {
        // The press timer restarts here, so each hold counts from zero.
        pressTime = 0;
        isPress = state;
    }

    void OnDisable()
    {
        if (button != null)
        {
            // Assignment replaces any other onPress handler on this listener rather than adding to
            // it.
            UIEventListener.Get(gameObject).onPress = null;
        }
     }

    void OnEnable()
    {
        if (button != null)
        {
            UIEventListener.Get(gameObject).onPress = OnHold;
        }
    }
	

	// Update is called once per frame
	void FixedUpdate () {
        if (isPress && button != null)
        {
            // Inside FixedUpdate, Unity returns the fixed timestep for Time.deltaTime.
            pressTime += Time.deltaTime;
          
            if (pressTime > PRESS_DELAY)
            {
                //触发buttton按下响应效果
                if (button.onClick.Count > 0)
                {
                    // The button's own onClick list is preferred; the listener's onClick is the
                    // fallback.
                    EventDelegate.Execute(button.onClick);
                }
                else if (UIEventListener.Get(gameObject).onClick != null)
                {
                    UIEventListener.Get(gameObject).onClick(gameObject);
                }

                pressTime = 0;
            }
        }
	}
}
