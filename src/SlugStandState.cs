/*
 * Plays a slug's stand animation. After a melee attack, it can continue the melee motion as a
 * "StandShot" clip from the attack's current time instead of snapping to idle.
 * CheckLinkToStandMeleeAttack decides whether to link and at what time, CreateAnimationName builds
 * the name, and PlayAnimation applies the saved time. When that Shot clip completes, OnComplete
 * rebuilds the name through the base class and plays the ordinary stand loop.
 */
using System;

public class SlugStandState : StandState
{
	private bool      m_linkToStandMeleeAttak;
	private float	  m_linkContinueTime;

	private string    m_meleeWeaponName = string.Empty;
	private string    m_grenadeWeaponName = string.Empty;

	

	protected override void OnEnable()
	{
		base.OnEnable();

	}

	public override void InitializeAfterLoadData()
	{
		base.InitializeAfterLoadData();
		// Removing the handler before adding it keeps a single OnComplete subscription.
		m_skeletonAnim.state.Complete -= new EventHandler<Spine.CompleteArgs>(OnComplete);
		m_skeletonAnim.state.Complete += new EventHandler<Spine.CompleteArgs>(OnComplete);
	}

	protected override void SetAnimType()
	{
		var weapons = MSUtil.FindComponentsInChildren_Parent<MSWeapon>(gameObject);
		for (int i = 0; i < weapons.Length; ++i)
		{
			if (weapons[i].Property.AttackType == (int)AttackType.Slug_Melee_Knife)
				m_meleeWeaponName = weapons[i].Property.AnimType;
			else
				m_animType = weapons[i].Property.AnimType;
		}
	}

	protected override void CreateAnimationName()
	{
		CheckLinkToStandMeleeAttack();
		
		var stringBuilder = new System.Text.StringBuilder(30);
		stringBuilder.Append(StateType);
		
		if (m_linkToStandMeleeAttak)
			stringBuilder.Append("Shot");
		
		stringBuilder.Append("_");
		stringBuilder.Append(ConvertDirectionToString());
		stringBuilder.Append("_");
		
		if (m_linkToStandMeleeAttak)
		{
			if (string.IsNullOrEmpty(m_meleeWeaponName) == false)
				stringBuilder.Append(m_meleeWeaponName);
		}
		else 
		{
			if (string.IsNullOrEmpty(m_animType) == false)
				stringBuilder.Append(m_animType);
		}
		
		AnimationName = stringBuilder.ToString();
	}
	
	// 근접무기 사용 시 Stand 모션이 안 나온다
	private void CheckLinkToStandMeleeAttack()
	{
		// The link applies only when not facing Up, and only after a Melee state or while the
		// current clip's name contains "Knife".
		if (StateController.Owner.CurDirection.HasValue(MSDirection.Up) == false)
		{
			if (StateController.PreStateType.HasValue(StateType.Melee))
			{
				m_linkToStandMeleeAttak = true;
			}
			else if (m_skeletonAnim.animationName != null && m_skeletonAnim.animationName.Contains("Knife"))
			{
				m_linkToStandMeleeAttak = true;
			}
		}

		// The flag is never cleared at the start of this check; EndState is where it is reset.
		if (m_linkToStandMeleeAttak == false)
			return;

		Spine.TrackEntry curEntry = StateController.Owner.MainModel.state.GetCurrent(0);
		
		if (curEntry != null)
		{
			// A clip already at or past its end is not continued. For example, EndTime 0.5 with
			// Time 0.3 links and resumes at 0.3.
			if (curEntry.EndTime <= curEntry.Time)
			{
				m_linkToStandMeleeAttak = false;
				m_linkContinueTime = 0;
			}
			else
			{
				m_linkContinueTime = curEntry.Time;
			}
		}
		else
		{
			m_linkToStandMeleeAttak = false;
		}
	}
	
	public override void BeginState()
	{
		PlayAnimation();
	}

	public override void EndState()
	{
		base.EndState();
		m_linkToStandMeleeAttak = false;
		m_linkContinueTime = 0.0f;
		// Because the link was just cleared, this plays the current name as a plain loop without
		// restoring any time.
		PlayAnimation();
	}

	protected override void PlayAnimation()
	{
		if (m_linkToStandMeleeAttak)
		{
			// The saved time is applied only when the animation change succeeds and a track entry
			// exists.
			if (ChangeAnimation(0, m_animationName, true) == false)
				return;
			var curEntry = StateController.Owner.MainModel.state.GetCurrent(0);
			if (curEntry != null)
				curEntry.Time = m_linkContinueTime;
		}
		else
		{
			ChangeAnimation(0, m_animationName, true);
		}
	}

	private void OnComplete(object _sender, Spine.CompleteArgs _args)
	{
		if (_sender.ToString().Contains("Shot") == false)
			return;

		if (m_linkToStandMeleeAttak == false)
			return;

		// 근접무기 모션이 끝나면 다시 Stand 모션으로 변경
		base.CreateAnimationName();
		ChangeAnimation(0, m_animationName, true);
	}
}
