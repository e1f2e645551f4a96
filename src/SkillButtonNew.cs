/*
 * Drives an on-screen button for a Skill whose cooldown is kept by the skill itself. GetCDLeftTime
 * gives the remaining seconds and GetPerCDLeftTime gives the fill fraction that Update copies
 * every frame. Click fires when a skill is set, and DoFire passes a series of owner-unit state
 * checks before selecting and firing the skill through the controller. ReqStartCooltime polls
 * every 0.2 seconds to update the label, and shows the end effect for 2 seconds once a cooldown
 * reaches zero. This button has no global cooldown and no messenger subscriptions.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 스킬 버튼을 처리.
/// SkillButton을 csv와 연계해서 동작할 수 있도록 수정
/// </summary>
public class SkillButtonNew : MonoBehaviour
{
    #region variables.
    [SerializeField]
    protected UISprite _progressSprite;
    [SerializeField]
    protected UISprite _globalProgressSprite;
    [SerializeField]
    protected UITexture _iconTexture;
    [SerializeField]
    protected UILabel _coolTimeLabel;
    [SerializeField]
    protected GameObject _endCooltimeEffect;
    [SerializeField]
    protected GameObject _reserveFire;
    /// <summary>
    /// True while a cooldown is shown. It gates DoFire, the progress fill and the end-of-cooldown
    /// check.
    /// </summary>
    protected bool _cooling = false;
    public Skill    _skill;

    void Awake()
    {
    }

    public Skill Skill
    {
        set
        {
            _skill = value;
            if (_skill != null)
            {
                gameObject.SetActive(true);
                LoadTexture();

                // Resumes display of a cooldown the skill still has running when the button is
                // reassigned.
                if (_skill.GetCDLeftTime() > 0.00000001f)

                {
                    // 끊어졌던 쿨타임이 있으면 다시 계산
                    _cooling = true;
                    StartCooltime(_skill.GetCDLeftTime());
                }
                else
                    _cooling = false;

            }
        }
        get
        {
            return _skill;
        }
    }
    #endregion
    #region method.

    protected virtual void OnEnable()
    {
        if (_coolTimeLabel != null)
            _coolTimeLabel.enabled = false;

        // 화면 복귀시 버튼 쿨타임 정상하
        if (Skill != null)
        {
                // Restarts the polling coroutine after re-enabling, because OnDisable stops it.
                // The CoolTime argument is not used by StartCooltime.
                StartCooltime(Skill.CoolTime);

        }
    }

    protected virtual void OnDisable()
    {
        StopCoroutine("ReqStartCooltime");

        _reserveFire.SetActive(false);
        _endCooltimeEffect.SetActive(false);
    }

    /// <summary>
    /// 스킬 명령 명령 수행
    /// </summary>
    public virtual void Click()
    {

        // 차례 예약이 돼있으면 전투속개 갈수있는 상황 취소
        if (_reserveFire.activeSelf)
        {
            _reserveFire.SetActive(false);
            return;
        }
        // 스킬 설정이 돼있고 스킬 수행이 가능하면 수행
        if (_skill != null)
        {
            DoFire();
            return;
        }
        // 스킬 설정이 안돼있으면 예약 건다
        _reserveFire.SetActive(true);
    }

    public void OnReserveSkill(Skill skill)
    {
        if (_reserveFire != null && Skill != skill)
        {
            _reserveFire.SetActive(false);
        }
    }

    public void CancelReserveSkill()
    {
        if (_reserveFire == null)
        {
            return;
        }
        _reserveFire.SetActive(false);
    }


    protected virtual void DoFire()
    {
        // Each check below returns silently with nothing fired and no cooldown started.
        if (_cooling)
            return;

        if (_skill.Owner.Unit.Controller.enabled == false)
            return;
        if ((_skill.Owner.Unit.IsCanAttack == false) || (_skill.Owner.Unit.IsCanSkill == false))
            return;
        if (_skill.Owner.Unit.CastingSkill != null)
        {
            // While another skill is casting, firing is allowed only if that skill's Res.IsSkill
            // is true.
            if (_skill.Owner.Unit.CastingSkill.Res.IsSkill == false)
                return;
        }
        if (MSUtil.CheckState(_skill.Owner.Unit.StateID, StateID.Jump))
        {
            // A jumping unit can fire only skills whose Res.IsJump is true.
            if (_skill.Res.IsJump == false)
                return;
        }

        if (MSUtil.CheckState(_skill.Owner.Unit.StateID, StateID.Skill))
        {
            // When the unit is already in the Skill state, main weapon fire is released before the
            // new skill is selected.
            _skill.Owner.Unit.Controller.OnRelease_MainWeaponFire();
        }
		_skill.Owner.Unit.SelectSkill(_skill);
        _skill.Owner.Unit.Controller.OnFire(_skill);

        _cooling = true;
        StartCooltime(Skill.CoolTime);

    }

    /// <summary>
    /// Ignores both parameters; it only restarts the polling coroutine by name so a single copy
    /// runs.
    /// </summary>
    private void StartCooltime(float time, float passTime = 0)
    {
        StopCoroutine("ReqStartCooltime");
        StartCoroutine("ReqStartCooltime");
    }

    protected virtual IEnumerator ReqStartCooltime()
    {
        while (true)
        {
            if ((_skill != null) && (_coolTimeLabel != null))
            {
                // Shows whole seconds rounded up, so 0.3 seconds left displays "1". The label
                // hides once the value rounds to 0.
                _coolTimeLabel.enabled = (Mathf.CeilToInt(_skill.GetCDLeftTime()) == 0) ? (false): (true);
                _coolTimeLabel.text = Mathf.CeilToInt(_skill.GetCDLeftTime()).ToString();
            }
            yield return new WaitForSeconds(0.2f);
            // The loop exits only when a cooldown is being shown and the remaining time is exactly
            // 0; otherwise it keeps polling.
            if ((_cooling) && (_skill.GetCDLeftTime() == 0))
            {
                if (_coolTimeLabel != null)
                    _coolTimeLabel.enabled = false;

                _endCooltimeEffect.SetActive(true);
                StartCoroutine(DeactiveCooltimeEffect());
                _cooling = false;
                break;
            }
        }
        yield return null;
    }
    
    protected virtual void LoadTexture()
    {
        GCoroutine.GetInstance.StartCoroutine(
            AssetManager.Instance.DownDirectly("UI/UITexture/Icon/Skill/" + _skill.Res.Icon,
                                               (object res, Object bd) =>
                                               {
                                                   if (bd != null)
                                                   {
                                                       _iconTexture.mainTexture = bd as Texture2D;
                                                   }
                                               }));
    }

    protected IEnumerator DeactiveCooltimeEffect()
    {
        yield return new WaitForSeconds(2.0f);

        _endCooltimeEffect.SetActive(false);
    }

    public void Update()
    {
        if (_progressSprite != null)
        {
            if (_cooling)
            {
                // The fill follows the skill's own fraction directly; no local timer is involved.
                _progressSprite.fillAmount = _skill.GetPerCDLeftTime();
            }
            else
                _progressSprite.fillAmount = 0.0f;
        }
    }
    #endregion
}
