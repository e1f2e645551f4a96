/*
 * Plays the hero's movement animation. It switches to a "Shot" variant when the previous state was
 * Melee, Attack or Skill, so the attack pose carries on while moving. CreateAnimationName
 * refreshes the weapon suffixes and builds "<StateType>[Shot]_<direction>_<suffix>". PlayAnimation
 * keeps the playback time when linking from a melee attack. OnComplete falls back to the plain
 * move once the shoot and skill buttons are released, using m_returnToPlainMove to force the plain
 * name for one rebuild.
 */
using UnityEngine;
using Spine;
using System.Text;

public class HeroMoveState : MoveState
{
	private bool m_linkToMoveMeleeAttak = false;
	private bool m_linkToMoveShotAttak = false;
	private string m_meleeWeaponName = string.Empty;
	private string m_grenadeWeaponName = string.Empty;
	private bool m_returnToPlainMove = false;

	private int addKnifeId = 1;

	public override void InitializeAfterLoadData()
	{ 
		base.InitializeAfterLoadData ();
		addKnifeId = 1;
		// Removing before adding keeps repeated loads from subscribing the handler twice.
		m_skeletonAnim.state.Complete -= new System.EventHandler<CompleteArgs>(OnComplete);
		m_skeletonAnim.state.Complete += new System.EventHandler<CompleteArgs>(OnComplete);
	}
	
	protected override void SetAnimType()
	{
		MSWeapon[] weapons = MSUtil.FindComponentsInChildren_Parent<MSWeapon>(gameObject);
		for (int i = 0; i < weapons.Length; i++)
		{
			if (MSState.s_maxWeaponCount + 1 <= i)
			{
				return;
			}
			switch ((MSAttackType)weapons[i].Property.AttackType)
			{
			case MSAttackType.Melee:
				m_meleeWeaponName = weapons[i].Property.AnimType;
				break;
			case MSAttackType.Rapid:
				m_animType = weapons[i].Property.AnimType;
				break;
			case MSAttackType.Grenade:
				m_grenadeWeaponName = weapons[i].Property.AnimType;
				break;
			case MSAttackType.Charge:
				break;
			case MSAttackType.PenetrateSpread:
				m_animType = weapons[i].Property.AnimType;
				break;
			}
		}
	}
	
	protected override void CreateAnimationName()
	{
		SetAnimType();
	
		m_linkToMoveMeleeAttak = false;
		m_linkToMoveShotAttak = false;

		// While returning to plain move, both link flags stay false whatever the previous state
		// was.
		if (m_returnToPlainMove)
		{
		}
		else if (StateController.PreStateType.HasValue(StateType.Melee))
		{
			m_linkToMoveMeleeAttak = true;
		}
		else if (StateController.PreStateType.HasValue(StateType.Attack) || StateController.PreStateType.HasValue(StateType.Skill))
		{
			// An Attack or Skill link applies only while the base state includes Move.
			if(StateController.CurBaseStateType.HasValue(StateType.Move))
			{
				m_linkToMoveShotAttak = true;
			}

		}

		StringBuilder builder = new StringBuilder(30);
		builder.Append(StateType);
		if (m_linkToMoveMeleeAttak || m_linkToMoveShotAttak)
		{
			builder.Append("Shot");
		}
		builder.Append("_");
		builder.Append(ConvertDirectionToString());
		builder.Append("_");

		// Append equipped weapon's animation type
		if (m_linkToMoveMeleeAttak)
		{
			if(!string.IsNullOrEmpty(m_meleeWeaponName))
			{
				builder.Append(m_meleeWeaponName);
			}
		}
		else if (StateController.ReservedState.HasValue(StateType.Grenade))
		{
			if(!string.IsNullOrEmpty(m_grenadeWeaponName))
			{
				builder.Append(m_grenadeWeaponName);
			}
		}
		else if (StateController.ReservedState.HasValue(StateType.Skill))
		{
			builder.Append("Grenade");
		}
		else
		{
			if(!string.IsNullOrEmpty(m_animType))
			{
				builder.Append(m_animType);
			}
		}
		AnimationName = builder.ToString();
	}

	public override void BeginState ()
	{
		PlayAnimation();
	}

	public override void EndState()
	{
		m_linkToMoveMeleeAttak = false;
		m_linkToMoveShotAttak = false;
	}
	
	protected override void PlayAnimation()
	{	
		// Same alternating knife-variant counter as the attack state.
		if(m_animationName.Contains("Shot_") && m_animationName.Contains("Knife"))
		{	
			if(m_skeletonAnim.state.Data.SkeletonData.FindAnimation(m_animationName + addKnifeId.ToString()) != null)
			{
				m_animationName += addKnifeId.ToString();
			}
			addKnifeId++;	
			if(addKnifeId > 2)
			{
				addKnifeId = 1;	
			}
		}
		// Carries the playback time over: if track 0 was at 0.25 s, the new move-shot animation
		// resumes at 0.25 s.
		if (m_linkToMoveMeleeAttak == true)
		{
			float time = 0F;
			TrackEntry entry = StateController.Owner.MainModel.state.GetCurrent(0);
			if(entry != null)
			{
				time = entry.Time;
			}
			ChangeAnimation(0, m_animationName, true, false);
			TrackEntry entry1 = StateController.Owner.MainModel.state.GetCurrent(0);
			if(entry1 != null)
			{
				entry1.Time = time;
			}
		}
		else
		{
			if (m_linkToMoveShotAttak == true)
			{
				// For a shot link no new animation starts, so the one already playing continues.
				return;
			}
			ChangeAnimation(0, m_animationName, true, false);
		}
	}
	
	private void OnComplete (object _sender, CompleteArgs _args)
	{
		// Completions of animations without "Shot" in the sender string are ignored.
		if(!_sender.ToString().Contains("Shot"))
		{
			return;
		}
		
		if(!m_linkToMoveMeleeAttak && !m_linkToMoveShotAttak)
		{
			return;
		}
		
		//Move中刺击
		MSHeroController _MSHeroControll = StateController.Owner.Controller as MSHeroController;
		// If the controller is not a hero controller, or both buttons are up, the plain move
		// animation is rebuilt and played, and CreateAnimationName clears the link flags.
		// Otherwise the attack is ended by broadcast.
		if(_MSHeroControll == null || (!_MSHeroControll.IsPressShootButton && !_MSHeroControll.IsPressSkillButton))
		{
			m_returnToPlainMove = true;
			CreateAnimationName();
			m_returnToPlainMove = false;
			ChangeAnimation(0, m_animationName, true, false);
		}
		else
		{
			StateController.Owner.BroadcastMessage("Broadcast_AttackEnd");
		}
	}
}
