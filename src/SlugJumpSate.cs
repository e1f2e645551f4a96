/*
 * Plays a slug's jump animation, either as a single looping clip or as a Start, Loop and End
 * sequence. CreateAnimationName builds the base name and a weapon suffix, taking the melee
 * weapon's type after a Melee state and the other weapon's type otherwise. PlayAnimation then
 * chooses the form. For the split form, Complete chains Start into Loop, WillBeEnd plays End, and
 * the end of End sets the flag that IsEndState reports. When neither form exists, it falls back to
 * "Stand_Front_".
 */
using System;
using UnityEngine;

public class SlugJumpSate : MSState
{
	private bool m_willBeEnd;
	private bool m_isEndState;
	private bool m_isSeparationAni;
	private bool m_linkToMoveMeleeAttak;
	private bool m_linkToMoveShotAttak;
	
	private string m_additionalName = string.Empty;
	private string m_addUnderlineName = string.Empty;
	private string m_meleeWeaponName = string.Empty;




	protected override void Awake()
	{
		StateType = StateType.Jump;
	}

	public override void BeginState()
	{
		// The flags are cleared on every entry, so a previous jump's End result cannot end this
		// one early.
		m_willBeEnd = false;
		m_isEndState = false;
		m_isSeparationAni = false;


		PlayAnimation();
	}

	public override void EndState()
	{
		m_willBeEnd = false;
		m_isEndState = false;
		m_isSeparationAni = false;
	}

	public override void InitializeAfterLoadData()
	{
		base.InitializeAfterLoadData();
		// Handlers are added without removing old ones, so each call here adds another
		// subscription.
		m_skeletonAnim.state.Event += new EventHandler<Spine.EventTriggeredArgs>(OnEvent);
		m_skeletonAnim.state.Complete += new EventHandler<Spine.CompleteArgs>(OnComplete);
	}

	protected virtual void OnEvent(object _sender, Spine.EventTriggeredArgs _args)
	{
		if (_args.Event.Data.Name.Contains("Event_Shake"))
			CameraShake._instance.Shake(CameraShake.Axis.Both, 0.03f, 0.05f);
	}
	protected virtual void OnComplete(object _sender, Spine.CompleteArgs _args)
	{
		// Only completions whose sender text contains "Jump" are handled here.
		if(_sender.ToString().Contains("Jump") == false)
			return;
		
		// A finished Start clip moves to the looping Loop clip with the same suffix.
		if (_sender.ToString().Contains("Start"))
			ChangeAnimation(0, m_animationName + "Loop" + m_addUnderlineName, true);

		// The End clip finishing is what lets IsEndState report true for a split animation.
		if (_sender.ToString().Contains("End"))
			m_isEndState = true;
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
		bool linkAttackAni = false;
		m_linkToMoveMeleeAttak = false;
		m_linkToMoveShotAttak = false;
		
		
		// After a Melee state, the melee weapon's type is used. After an Attack state, "Shot" is
		// added to the name and the ranged type is used.
		if (StateController.PreStateType.HasValue(StateType.Melee))
		{
			m_linkToMoveMeleeAttak = true;
			linkAttackAni = true;
		}
		else if (StateController.PreStateType.HasValue(StateType.Attack))
		{
			linkAttackAni = true;
			
			if (StateController.CurBaseStateType.HasValue(StateType.Move))
			{
				m_linkToMoveShotAttak = true;
			}
		}
		
		var stringBuilder = new System.Text.StringBuilder(30);
		stringBuilder.Append(StateType);
		
		if (linkAttackAni)
			stringBuilder.Append("Shot");
		
		stringBuilder.Append("_");
		stringBuilder.Append(ConvertDirectionToString());
		stringBuilder.Append("_");
		
		m_additionalName = string.Empty;
		m_addUnderlineName = string.Empty;
		
		if (m_linkToMoveMeleeAttak)
		{
			if (string.IsNullOrEmpty(m_meleeWeaponName) == false)
				m_additionalName = m_meleeWeaponName;
		}
		else 
		{
			if (string.IsNullOrEmpty(m_animType) == false)
				m_additionalName = m_animType;
		}
		
		// For example, a type of A gives m_additionalName "A" and m_addUnderlineName "_A". The
		// plain clip is then "Jump_<dir>_A" and the split clips are "Jump_<dir>_Start_A",
		// "..._Loop_A" and "..._End_A".
		if (string.IsNullOrEmpty(m_additionalName) == false)
			m_addUnderlineName = "_" + m_additionalName;
		
		AnimationName = stringBuilder.ToString();
	}
	
	protected override void PlayAnimation()
	{
		// If neither the plain clip nor a Start clip exists, the name falls back to "Stand_Front_"
		// and plays looping with the same suffix. A Start clip selects the split form; otherwise
		// the plain clip loops.
		if (m_skeletonAnim.state.Data.SkeletonData.FindAnimation(m_animationName + m_additionalName) == null &&
			m_skeletonAnim.state.Data.SkeletonData.FindAnimation(m_animationName + "Start" + m_addUnderlineName) == null)
		{
			m_animationName = "Stand_Front_";
		}
		else if(m_skeletonAnim.state.Data.SkeletonData.FindAnimation(m_animationName + "Start" + m_addUnderlineName) != null)
		{
			m_isSeparationAni = true;
		}
		
		if (m_isSeparationAni)
			ChangeAnimation(0, m_animationName + "Start" + m_addUnderlineName, false);
		
		else
			ChangeAnimation(0, m_animationName + m_additionalName, true);
	}

	public override void WillBeEnd()
	{
		// This runs once per jump and only for the split form. A single-clip jump needs no End
		// clip.
		if (m_willBeEnd || !m_isSeparationAni)
			return;

		m_willBeEnd = true;
		if (m_isSeparationAni)
			ChangeAnimation(0, m_animationName + "End" + m_addUnderlineName, false);
	}

	public override bool IsEndState()
	{
		// A single-clip jump can end at any time; a split jump waits for its End clip to finish.
		if (m_isSeparationAni)
			return m_isEndState;
		else
			return true;
	}
}
