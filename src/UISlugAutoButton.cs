/*
 * Toggle button for a slug-auto mode that is not saved: OnEnable and OnDisable both force it off,
 * and each click flips the flag and the effect object. The setter mirrors each change into the
 * GameStatus singleton only when that singleton exists.
 */
using UnityEngine;

public class UISlugAutoButton : MonoBehaviour
{
    [SerializeField]
    private GameObject m_effect;
        
    [SerializeField]
    protected UISprite m_uiSemiAutoOnImg;
    
    bool m_isSlugAutoEnabled;
    public bool IsSlugAutoEnabled
    {
        get
        {
            return m_isSlugAutoEnabled;
        }
        protected set
        {
            m_isSlugAutoEnabled = value;
            if (GUnitySingleton<GameStatus>.instance != null)
            {
                GUnitySingleton<GameStatus>.instance.IsSlugAutoEnabled = value;
            }
        }
    }

    protected virtual void OnEnable()
    {
        m_uiSemiAutoOnImg.enabled = false;
        
        IsSlugAutoEnabled = false;
        if (!IsSlugAutoEnabled)
            return;

        ToggleFocusEffect();

        m_uiSemiAutoOnImg.enabled = true;
    }

    void OnDisable()
    {
        IsSlugAutoEnabled = false;
        // The effect is deactivated explicitly, so the next click's flip turns it on together with
        // the flag.
        m_effect.SetActive(false);
        m_uiSemiAutoOnImg.enabled = false;
    }
    
    public void OnClick_SlugAutoButton()
    {
        IsSlugAutoEnabled = !IsSlugAutoEnabled;
        ToggleFocusEffect();
    }

    protected void ToggleFocusEffect()
    {
        m_effect.SetActive(!m_effect.activeSelf);
    }
}
