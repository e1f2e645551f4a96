/*
 * Shows a radial reload countdown. ShowReloadIcon fills the sprite and starts a GDuration, and
 * Update sets the fill to 1 minus FactorAuto. The icon hides once the fill drops to 1e-6 or below.
 */
using UnityEngine;

public class WeaponReloadIcon : MonoBehaviour
{
    [SerializeField]
    private UISprite _progressSprite;

    private GDuration _lerpTime = new GDuration();
    private bool IsProcessing
    {
        get { return _progressSprite.fillAmount > 1e-6f; }
    }

    void OnEnable()
    {
        _progressSprite.fillAmount = 0f;
    }

    void Update()
    {
        if (IsProcessing)
        {
            _progressSprite.fillAmount = 1 - _lerpTime.FactorAuto;
        }
        else
        {
            HideReloadIcon();
        }
    }

    public void ShowReloadIcon(float time)
    {
        if (time < 1e-6f)
        {
            return;
        }

        if (!this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
        }

        // Set after SetActive(true), whose OnEnable zeroes the fill; in the reverse order the next
        // Update would hide the icon.
        _progressSprite.fillAmount = 1;

        _lerpTime.Start(time);
    }

    public void HideReloadIcon()
    {
        if (this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(false);
        }
    }
}
