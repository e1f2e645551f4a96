/*
 * Runs a slug's skill. BeginState takes the skill chosen by the SlugController and plays the
 * animation named in its properties. A missing controller or skill sends the slug straight back to
 * Stand. A non-looping skill returns to Stand when its animation completes. A looping skill with a
 * non-zero SkillAniTime returns to Stand after that many seconds, through a coroutine that
 * EndState cancels.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;


public class SlugSkillState : AttackState
{
	private SlugController		m_slugController = null;
	private MSSkill			_skill = null;
	private IEnumerator		m_skillAniEndRoutine = null;

	protected override void Awake()
	{
		StateType = StateType.Skill;
	}

	public override void InitializeAfterLoadData()
	{
		base.InitializeAfterLoadData();
		
		// Removing each handler before adding it keeps exactly one subscription, even if
		// initialization runs again.
		m_skeletonAnim.state.Event -= new EventHandler<Spine.EventTriggeredArgs>(OnEvent);
		m_skeletonAnim.state.Event += new EventHandler<Spine.EventTriggeredArgs>(OnEvent);
		m_skeletonAnim.state.Complete -= new EventHandler<Spine.CompleteArgs>(OnComplete);
		m_skeletonAnim.state.Complete += new EventHandler<Spine.CompleteArgs>(OnComplete);
	}

	protected virtual void OnEvent(object _sender, Spine.EventTriggeredArgs _args)
	{
		
	}
	protected void OnComplete(object _sender, Spine.CompleteArgs _args)
	{
		if (_sender.ToString().Contains("Skill") == false)
			return;
		// Looping skills are not ended here; they depend on the timer or an outside state change.
		if (_skill.Property.SkillAniLoop == false)
		{
			StateController.Owner.DoAction(StateType.Stand);
		}
	}

	/// <summary>
	/// The animation name comes from the skill properties, so no name is built here.
	/// </summary>
	protected override void CreateAnimationName()
	{
	}

	public override void BeginState()
	{
		m_slugController = StateController.Owner.Controller as SlugController;
		if(m_slugController == null)
		{
			StateController.Owner.DoAction(StateType.Stand);
			return;
		}
		_skill = m_slugController.UseSkillInfo;
		if(_skill == null)
		{
			StateController.Owner.DoAction(StateType.Stand);
			return;
		}
		PlayAnimation();

		// A looping skill with SkillAniTime 0 starts no timer and stays until something else
		// changes the state.
		if(_skill.Property.SkillAniTime != 0f && _skill.Property.SkillAniLoop)
		{
			m_skillAniEndRoutine = SkillAniEnd();
			StartCoroutine(m_skillAniEndRoutine);
		}

	}

	public override void EndState()
	{
		// Stopping the coroutine keeps a skill that was already left from forcing Stand later.
		if (m_skillAniEndRoutine != null)
		{
			StopCoroutine(m_skillAniEndRoutine);
			m_skillAniEndRoutine = null;
		}
	}

	protected override void PlayAnimation()
	{
		ChangeAnimation(0, _skill.Property.SkillAniName, _skill.Property.SkillAniLoop, true);
	}

	public IEnumerator SkillAniEnd()
	{
		yield return new WaitForSeconds (_skill.Property.SkillAniTime);
		StateController.Owner.DoAction(StateType.Stand);
	}



}
