/*
 * Shows one skill icon. The first call to On loads the icon, and each call makes it visible. On
 * also plays a pop-scale tween when none is pending. For AttackType 0 or above, it starts alpha
 * fades after the skill's hold time and a timer covering hold plus fade. Update then calls the
 * OnFinished callback, which SkillHUD sets, so the HUD can drop the icon from its row.
 */
using UnityEngine;

/// <summary>
/// 技能HUD项目
/// </summary>
public class SkillHUDItem : MonoBehaviour
{
    private const float FadeOutTime = 1f;

    public System.Action<SkillHUDItem> OnFinished;

    private UITexture _iconTexture;
    private TweenAlpha[] _tweenAlphas;
    private TweenScale _tweenScale;
    private MSSkill _skill;
    private GDuration _duration = new GDuration();

    public MSSkill Skill
    {
        get { return _skill; }
        set { _skill = value; }
    }

    public bool IsOn
    {
        get
        {
            // An icon counts as shown only when it has been found and its alpha is above zero.
            // SkillHUD uses this to avoid adding an item to the sorter twice.
            return _iconTexture != null && _iconTexture.alpha > 0f;
        }
    }

    public void On()
    {
        if (_iconTexture == null)
        {
            _iconTexture = GetComponentInChildren<UITexture>();
            _tweenAlphas = GetComponentsInChildren<TweenAlpha>();

            LoadTexture();
        }

        if (_skill != null)
        {
            // A hold time at or near zero becomes 0.5 seconds. With KeepAttackTime 2, the fade
            // starts after 2 seconds, ends at 3, and the timer runs for 3.
            float KeepAttackTime = 0f;
            if (_skill.Property.KeepAttackTime <= 0.000001f)
            {
                KeepAttackTime = 0.5f;
            }
            else
            {
                KeepAttackTime = _skill.Property.KeepAttackTime;
            }

            // A new pop tween is made only when none is pending; Complete clears it. A non-null
            // _tweenScale is also what lets Update finish the item.
            if (_tweenScale == null)
            {
                _iconTexture.transform.localScale = Vector3.one;
                _tweenScale = TweenScale.Begin(_iconTexture.gameObject, 0.2f, new Vector3(2f, 2f, 2f));
                _tweenScale.AddOnFinished(OnFinishedScale);
            }

            _iconTexture.alpha = 1f;

            if (_skill.Property.AttackType >= 0)
            {
                for (int i = 0; i < _tweenAlphas.Length; i++)
                {
                    // Delay and time scale are written before Begin, and each array slot is then
                    // replaced with the tween that Begin returns.
                    _tweenAlphas[i].delay = KeepAttackTime;
                    _tweenAlphas[i].ignoreTimeScale = false;
                    _tweenAlphas[i] = TweenAlpha.Begin(_tweenAlphas[i].gameObject, FadeOutTime, 0f);
                }

                // When AttackType is negative, no timer is started here, so this call does not
                // lead to Complete.
                _duration.Start(KeepAttackTime + FadeOutTime);
            }
        }
    }

    private void OnDisable()
    {
        if (_iconTexture != null)
        {
            _iconTexture.alpha = 0f;
        }
    }

    private void LoadTexture()
    {
        // The icon loads asynchronously on the shared coroutine runner. The texture is set only
        // when the result is not null, and the size is then forced to 64 by 64 either way.
        GCoroutine.GetInstance.StartCoroutine(AssetManager.Instance.DownDirectly("UI/UITexture/Icon/Skill/" + _skill.Property.SkillIcon, (res, bd) =>
        {
            var bundle = bd;
            if (bundle != null) _iconTexture.mainTexture = bundle as Texture2D;
            _iconTexture.MakePixelPerfect();
            _iconTexture.width = 64;
            _iconTexture.height = 64;
        }));
    }


    private void Update()
    {
        if (_duration.IsTimesUp && _tweenScale != null)
        {
            Complete();
        }
    }

    private void Complete()
    {
        // OnFinished must be assigned before the timer ends; SkillHUD assigns it when it gives the
        // item a skill.
        OnFinished(this);
        _tweenScale = null;
    }

    void OnFinishedScale()
    {
        _iconTexture.transform.localScale = Vector3.one;
    }
}
