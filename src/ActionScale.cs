/// <summary>
/// 放缩动作
/// </summary>
public class ActionScale : MSComponent
{
    /// <summary>
    ///放缩中
    /// </summary>
    bool m_isScaling = false;

    // tween call function names
    const string c_scaleDown = "ScaleDown";
    /// <summary>
    /// These strings must match the method names exactly, because the tween calls the method named
    /// in callWhenFinished on eventReceiver by that name.
    /// </summary>
    const string c_onFinishScaleDown = "OnFinishScaleDown";

    protected override void OnDisable()
    {
        // Resets the owner's scale and clears the flag, so a cycle cut short by disabling does not
        // block the next ScaleUp.
        if(m_isScaling == true)
        {
            Owner.CachedTrans.localScale = UnityEngine.Vector3.one;
            m_isScaling = false;
        }
    }

    /// <summary>
    /// 放大
    /// </summary>
    public void ScaleUp()
    {
        // Only one up-then-down cycle runs at a time, and only OnFinishScaleDown or OnDisable
        // clears the flag.
        if (m_isScaling == true) 
            return;

        if (Owner != null)
        {
            bool isCallOnFinish = false;
            for (int i = 0; i < Owner.ModelList.Count; ++i)
            {
                TweenScale ts
                    = TweenScale.Begin(Owner.ModelList[i].gameObject,
                    0.1f,
                    new UnityEngine.Vector3(1.2f, 1.2f, 1f)
                    );
                // Only the first non-null tween gets the callback, so ScaleDown runs once per
                // cycle rather than once per model.
                if (ts != null && isCallOnFinish == false)
                {

                    ts.eventReceiver = gameObject;
                    ts.callWhenFinished = c_scaleDown;
                    isCallOnFinish = true;
                }
            }
        }

        // The flag is set even when Owner is null, and in that case no tween callback will clear
        // it.
        m_isScaling = true;
    }

    /// <summary>
    /// 缩小
    /// </summary>
    void ScaleDown()
    {
        if (Owner != null)
        {
            bool isCallOnFinish = false;
            for (int i = 0; i < Owner.ModelList.Count; ++i)
            {
                TweenScale ts
                    = TweenScale.Begin(Owner.ModelList[i].gameObject,
                    0.1f,
                    new UnityEngine.Vector3(1f, 1f, 1f)
                    );
                // This uses the same single-callback rule, and its finish ends the cycle by
                // clearing m_isScaling.
                if (ts != null && isCallOnFinish == false)
                {
                    ts.eventReceiver = gameObject;
                    ts.callWhenFinished = c_onFinishScaleDown;
                    isCallOnFinish = true;
                }
            }
        }
    }

    void OnFinishScaleDown()
    {
        m_isScaling = false;
    }
}
