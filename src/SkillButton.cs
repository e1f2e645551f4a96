/*
 * Drives an on-screen button for an MSSkill with two cooldowns. The per-skill cooldown is started
 * by DoFire and is also written into the skill's CoolTimeFactor and CoolTimeProgress, so it
 * survives reassignment. The global cooldown is started by every "OnFireSkill" broadcast with a
 * non-negative AttackType. Click refuses while either cooldown runs. When the skill cannot fire
 * yet, Click sets a reservation, and Update fires it once the skill can fire and no global
 * cooldown runs. A coroutine refreshes the fill and label once per second, and Update shows an end
 * effect for 2 seconds when the cooldown finishes.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 스킬 버튼을 처리.
/// OnFire 등의 메시지를 수신받음
/// </summary>
public class SkillButton : MonoBehaviour
{
#region variables.
	[SerializeField] protected UISprite	_progressSprite;
	[SerializeField] protected UISprite	_globalProgressSprite;
	[SerializeField] protected UITexture	_iconTexture;
	[SerializeField] protected UILabel     _coolTimeLabel;
	/// <summary>
	/// Remaining fraction of the global cooldown, 1 down to 0. Above 1e-7 counts as running.
	/// </summary>
	protected float					_globalCooltime = 0.0f;
	protected float					_skillCooltime = 0.0f;
	private UILabel _name;
	protected GTimeFactor	_lerpTime = new GTimeFactor();
	protected GTimeFactor	_globalLerpTime = new GTimeFactor();
	[SerializeField] protected GameObject _endCooltimeEffect;
	[SerializeField] protected GameObject _reserveFire;
	protected bool _cooling = false;
[HideInInspector]
    public MSSkill    _skill;

	public MSSkill	Skill
	{
		set
		{
			_skill = value;
			if( _skill != null )
			{
				gameObject.SetActive(true);
				LoadTexture();
				
				// Resumes a cooldown left over from an earlier button. For example, CoolTime 10
				// and factor 0.4 restart the cooldown with 4 seconds already elapsed, leaving 6.
				if (_skill.CoolTimeProgress > 0.00000001f 
				    && _skill.CoolTimeFactor.factor < 1.0f)
				{
					// 끊어졌던 쿨타임이 있으면 다시 계산
					StartCooltime(Skill.CoolTime, _skill.CoolTimeFactor.factor * Skill.CoolTime);
				}
			}
		}
		get
		{
			return _skill;
		}
	}
    
    protected bool IsProcessing
	{
		get
		{
			return _skillCooltime > 0.0000001f;
		}
	}

	protected bool IsGlobalProcessing
	{
		get
		{
			return _globalCooltime > 0.0000001f;
		}
	}

#endregion

#region method.
    void Awake()
    {
        _name = GetComponentInChildren<UILabel>();
    }

    /// <summary>
    /// Subscriptions made here are removed in OnDisable, and both cooldown fractions are zeroed on
    /// each enable.
    /// </summary>
    protected virtual void OnEnable()
    {
        _progressSprite.fillAmount = 0.0f;
		_skillCooltime = 0.0f;

        _globalProgressSprite.fillAmount = 0.0f;
		_globalCooltime = 0.0f;
		if (_coolTimeLabel != null)
			_coolTimeLabel.enabled = false;

		GMessenger<MSSkill>.AddListener("OnFireSkill", OnFireMessage);
		GMessenger<MSSkill>.AddListener("OnReserveSkill", OnReserveSkill);
    }

    protected virtual void OnDisable()
    {
		// Stopped by its string name, matching the string-based StartCoroutine in StartCooltime.
		StopCoroutine("ReqStartCooltime");

		_reserveFire.SetActive(false);
		_endCooltimeEffect.SetActive(false);
		GMessenger<MSSkill>.RemoveListener("OnFireSkill", OnFireMessage);
		GMessenger<MSSkill>.RemoveListener("OnReserveSkill", OnReserveSkill);
    }

    /// <summary>
    /// 스킬 명령 명령 수행
    /// </summary>
	public virtual void Click()
	{
		// 지금 쿨타임 중이면 아무런 무시
		if( IsProcessing ||
		    IsGlobalProcessing )
		{
			GMessenger<int>.Broadcast( "InGameSystemMessage", 90401 );
			return;
		}
		// 차례 예약이 돼있으면 전투속개 갈수있는 상황 취소
		if( _reserveFire.activeSelf )
		{
			_reserveFire.SetActive(false);
			return;
		}
		// 스킬 설정이 돼있고 스킬 수행이 가능하면 수행
		if( _skill && _skill.EnableFire() )
		{
			DoFire();
			return ;
		}
		// 스킬 설정은 돼있는데 수행 불가능 하면 예약 걸고 다른 스킬 취소
		_reserveFire.SetActive(true);
		GMessenger<MSSkill>.Broadcast("OnReserveSkill", Skill );
		GMessenger<int>.Broadcast( "InGameSystemMessage", 90402 );
	}

	public void OnReserveSkill( MSSkill skill )
	{
		// Only other buttons drop their reservation, so at most one reservation stays visible.
		if( _reserveFire != null && Skill != skill )
		{
			_reserveFire.SetActive(false);
		}
	}

	public void CancelReserveSkill()
	{
		if( _reserveFire == null )
		{
			return;
		}
		_reserveFire.SetActive(false);
	}

	protected virtual void DoFire()
    {
		Skill.Fire();
		StartCooltime(Skill.CoolTime);
		GMessenger.Broadcast("SkillUseCount");
		GMessenger<string>.Broadcast("SkillIndex", _skill.Property.InGameSkillComment);
	}

	/// <summary>
	/// passTime shifts the start so a cooldown can resume partway. _lerpTime and the skill's
	/// CoolTimeFactor are started with the same values so they stay in step.
	/// </summary>
	private void StartCooltime(float time, float passTime = 0)
	{
		_lerpTime.Start(time, passTime);
        _skill.CoolTimeFactor.Start(time,passTime);

		if (_coolTimeLabel != null)
			_coolTimeLabel.enabled = true;

        _progressSprite.fillAmount = 1.0f;

		_skillCooltime = 1.0f;
		_cooling = true;

		// Whole seconds remaining, rounded up. For example, duration 10 and factor 0.25 give
		// ceil(7.5) = 8.
		_skill.CoolTimeProgress = Mathf.CeilToInt( _lerpTime.duration - _lerpTime.factor * _lerpTime.duration );

        // The coroutine is restarted, not stacked, and only while this component is enabled and
        // active.
        if ( enabled && active )
        {
            StopCoroutine("ReqStartCooltime");
            StartCoroutine("ReqStartCooltime");
        }
	}

	protected virtual IEnumerator ReqStartCooltime()
	{
		while (true)
        {
            // _skillCooltime is refreshed only here, so IsProcessing can stay true up to about a
            // second after the cooldown elapses.
            _skillCooltime = 1.0f - _lerpTime.factor;
			if( _skill )
			{
				_progressSprite.fillAmount = 1.0f - _lerpTime.factor;
				_skill.CoolTimeProgress = Mathf.CeilToInt( _lerpTime.duration - _lerpTime.factor * _lerpTime.duration );
				if( _coolTimeLabel != null )
				{
					_coolTimeLabel.text = _skill.CoolTimeProgress.ToString();
				}
			}
			// Ticks about once per second plus one frame, matching a whole-second label.
			yield return new WaitForSeconds( 1.0f );
			yield return null;
        }
	}

    protected virtual void Update()
    {
		// Only the global fill animates every frame; the per-skill fill is driven by
		// ReqStartCooltime.
		if( IsGlobalProcessing ||
		    IsProcessing )
		{
            if (IsGlobalProcessing)
            {
                _globalProgressSprite.fillAmount = 1.0f - _globalLerpTime.factor;
                _globalCooltime = 1.0f - _globalLerpTime.factor;
            }
		}
		else if( _cooling && _endCooltimeEffect != null && _endCooltimeEffect.activeSelf == false )
		{
			// 쿨타임 끝난 즉시 스킬 카운트가 0, 다음 프레임에서 다시 리로드가 되는 버그를 잡기 위한 임시해결법.
			_skill.CoolTimeProgress = 0;

			if (_coolTimeLabel != null)
				_coolTimeLabel.enabled = false;
			_cooling = false;
			_endCooltimeEffect.SetActive(true);
			StartCoroutine(DeactiveCooltimeEffect());
		}
		// A pending reservation fires here as soon as the skill allows it and the global cooldown
		// is over.
		if( _reserveFire.activeSelf &&
		    _skill.EnableFire() &&
		   IsGlobalProcessing == false )
		{
			DoFire();
			_reserveFire.SetActive(false);
			return ;
		}
	}

	protected virtual void LoadTexture()
	{
		// Runs on the GCoroutine instance instead of this component. The icon is replaced only if
		// the download returns an object.
		GCoroutine.GetInstance.StartCoroutine(
			AssetManager.Instance.DownDirectly( "UI/UITexture/Icon/Skill/" + _skill.Property.SkillIcon,
			                                   ( object res, Object bd ) =>
			                                   {
				if( bd != null )
				{
					_iconTexture.mainTexture = bd as Texture2D;
				}
		} ) );
	}

	protected IEnumerator DeactiveCooltimeEffect()
	{
		yield return new WaitForSeconds(2.0f);
		
		_endCooltimeEffect.SetActive(false);
	}

	protected virtual void OnFireMessage( MSSkill commant )
	{
		// Skills with a negative AttackType do not start the global cooldown.
		if( commant.Property.AttackType < 0 )
		{
			return ;
		}
		_globalProgressSprite.fillAmount = 1.0f;
		_globalCooltime = 1.0f;
			_globalLerpTime.Start(GUnitySingleton<GameStatus>.instance.GlobalCoolTime);
	}
#endregion
    /// <summary>
    /// Zeroes both fills and fractions but leaves _cooling, the label and any running coroutine
    /// untouched.
    /// </summary>
    public void Reset()
    {
        _progressSprite.fillAmount = 0.0f;
        _skillCooltime = 0.0f;

        _globalProgressSprite.fillAmount = 0.0f;
        _globalCooltime = 0.0f;

    }
}
