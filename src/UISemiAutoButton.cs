/*
 * Drives a toggle button for a semi-auto mode. The property setter mirrors each change into the
 * shared GameStatus singleton. OnEnable restores the saved mode from SettingsDataHandler and shows
 * the effect and on-image when the mode is on. OnDisable writes the current mode back. A click
 * flips the mode and the effect's active state, and switching the mode off first drops the
 * assigned boost to 1x speed.
 */
using UnityEngine;

public class UISemiAutoButton : MonoBehaviour
{
    [SerializeField]
    protected GameObject m_effect;
        
    [SerializeField]
    protected UISprite m_uiSemiAutoOnImg;

    [SerializeField]
    private TestSpeed m_boost2x;

    
    bool m_isSemiAutoEnabled;
    public bool IsSemiAutoEnabled
    {
        get
        {
            return m_isSemiAutoEnabled;
        }
        protected set
        {
            m_isSemiAutoEnabled = value;
            GUnitySingleton<GameStatus>.instance.IsSemiAutoEnabled = value;
        }
    }    
    
    protected virtual void OnEnable()
    {
        m_uiSemiAutoOnImg.enabled = false;

        if (false == SetSemiAutoButtonVisibleByStageClearOrNot())
            return;
                
        IsSemiAutoEnabled = LoadSemiAutoState();
        if (!IsSemiAutoEnabled)
            return;
        
        // The effect is set active directly, so it shows whether or not it was left active.
        m_effect.SetActive(true);

        m_uiSemiAutoOnImg.enabled = true;
    }
    
    void OnDisable()
    {
        SettingsDataHandler.Instance.SetAutoMode(IsSemiAutoEnabled);
    }

    bool SetSemiAutoButtonVisibleByStageClearOrNot()
    {
        return true;
    }

    protected static bool LoadSemiAutoState()
    {
        return SettingsDataHandler.Instance.GetAutoMode();
    }
    
    public void OnClick_SemiAutoButton()
    {
        // The speed reset happens only on the on-to-off change, because the flag is read before
        // the flip below.
        if (IsSemiAutoEnabled && m_boost2x != null)
        {
            m_boost2x.Set1xSpeed();
        }
        IsSemiAutoEnabled = !IsSemiAutoEnabled;
        ToggleFocusEffect();
    }

    protected void ToggleFocusEffect()
    {
        m_effect.SetActive(!m_effect.activeSelf);
    }
}
