/*
 * Restores the saved semi-auto mode on enable as the base does, but without the base's visibility
 * check, and shows the effect and on-image when the mode is on.
 */
using UnityEngine;

public class UISemiAutoButtonEx : UISemiAutoButton
{
    protected override void OnEnable()
    {
        m_uiSemiAutoOnImg.enabled = false;

        IsSemiAutoEnabled = LoadSemiAutoState();
        if (!IsSemiAutoEnabled)
            return;

        m_effect.SetActive(true);

        m_uiSemiAutoOnImg.enabled = true;
    }
}
