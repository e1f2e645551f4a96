/*
 * Plays a slug's move animation, either as one looping clip or as a Start, Loop and End sequence,
 * and plays a move sound on entry. CreateAnimationName builds the base name and a weapon suffix,
 * taking the melee weapon's type after a Melee state and the other weapon's type otherwise.
 * PlayAnimation picks the split form when a Start clip exists. Complete then chains Start into
 * Loop, WillBeEnd plays End, and the end of End sets the flag that IsEndState reports. The sound
 * played depends on which data component sits on the same object.
 */
using System;
using UnityEngine;

public class SlugMoveState : MSState
{
	private   bool       m_willBeEnd;
	private   bool       m_isEndState;
	private   bool       m_isSeparationAni;
	private   bool       m_linkToMoveMeleeAttak;
	private   bool       m_linkToMoveShotAttak;
	
	private   string     moveSound = string.Empty;
	private	  string	 m_meleeWeaponName = string.Empty;
	private   string     m_additionalName = string.Empty;
	private   string     m_addUnderlineName = string.Empty;

	public override void InitializeAfterLoadData()
	{
		base.InitializeAfterLoadData();
		// The handlers are added with += only, so repeated initialization adds more subscriptions.
		m_skeletonAnim.state.Event += new EventHandler<Spine.EventTriggeredArgs>(OnEvent);
		m_skeletonAnim.state.Complete += new EventHandler<Spine.CompleteArgs>(OnComplete);
	}

	protected override void SetAnimType()
	{
		var weapons = MSUtil.FindComponentsInChildren_Parent<MSWeapon>(gameObject);
		for (int i = 0; i < weapons.Length; ++i)
		{
			// The knife's AnimType is used after melee attacks; any other weapon's type is used
			// otherwise, and the last one found wins.
			if (weapons[i].Property.AttackType == (int)AttackType.Slug_Melee_Knife)
				m_meleeWeaponName = weapons[i].Property.AnimType;
			else
				m_animType = weapons[i].Property.AnimType;
		}
	}

	protected override void Awake()
	{
		StateType = StateType.Move;
	}

	public override void BeginState()
	{
		// The flags are reset on each entry, so a previous move's End result cannot end this one
		// early.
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

	protected virtual void OnEvent(object _sender, Spine.EventTriggeredArgs _args)
	{
		if (_args.Event.Data.Name.Contains("Event_Shake"))
			CameraShake._instance.Shake(CameraShake.Axis.Both, 0.03f, 0.05f);
	}
	protected virtual void OnComplete(object _sender, Spine.CompleteArgs _args)
	{
		// Only completions whose sender text contains "Move" are handled.
		if (_sender.ToString().Contains("Move") == false)
			return;
		
		// A finished Start clip moves to the matching looping Loop clip.
		if (_sender.ToString().Contains("Start"))
			ChangeAnimation(0, m_animationName + "Loop" + m_addUnderlineName, true);
		// The End clip finishing is what lets IsEndState return true for the split form.
		if (_sender.ToString().Contains("End"))
			m_isEndState = true;
	}

	protected override void CreateAnimationName()
	{
		bool linkAttackAni = false;
		m_linkToMoveMeleeAttak = false;
		m_linkToMoveShotAttak = false;

		// After a Melee state, the melee type is used. After an Attack state, "Shot" is added, and
		// the same holds while the base state is Move.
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

		// For example, a melee type K after a Melee state gives the base name "MoveShot_<dir>_"
		// with m_addUnderlineName "_K".
		if (string.IsNullOrEmpty(m_additionalName) == false)
			m_addUnderlineName = "_" + m_additionalName;

		AnimationName = stringBuilder.ToString();
	}
	
	protected override void PlayAnimation()
	{
		// Unlike the jump state, there is no fallback here; without a Start clip, the plain name
		// plus suffix is played looping.
		if(m_skeletonAnim.state.Data.SkeletonData.FindAnimation(m_animationName + "Start" + m_addUnderlineName) != null)
		{
			m_isSeparationAni = true;
		}

		if (m_isSeparationAni)
			ChangeAnimation(0, m_animationName + "Start" + m_addUnderlineName, false);
		else
			ChangeAnimation(0, m_animationName + m_additionalName, true);


        // Sound
        if (GetComponent<MSSlugData>())
        {
            // The slug move sound is read from the data once, then played on every entry. An empty
            // value plays nothing.
            if (moveSound == string.Empty)
                moveSound = GetComponent<MSSlugData>().Info.MoveSound;

            if (moveSound != string.Empty)
                MasterAudio.PlaySound(moveSound);
        }

        // Enemy and NPC data each trigger their own keyed sound, "Enable" and "Die", from their
        // skeleton path.
        if (GetComponent<MSEnemyData>())
        {
            SoundController._instance.Get(GetComponent<MSEnemyData>().Info.SkeletonAnimationPath, "Enable", 0);
        }

		if(GetComponent<MSNPCData>())
		{
			SoundController._instance.Get(GetComponent<MSNPCData>().Info.SkeletonAnimationPath, "Die", 0);
		}
	}
	
	public override void WillBeEnd()
	{
		// This runs once per move and only for the split form.
		if (m_willBeEnd || !m_isSeparationAni)
			return;
		
		m_willBeEnd = true;
		if (m_isSeparationAni)
			ChangeAnimation(0, m_animationName + "End" + m_addUnderlineName, false);
	}

	public override bool IsEndState()
	{
		// A single-clip move can end at any time; a split move waits for its End clip.
		if (m_isSeparationAni)
			return m_isEndState;
		else
			return true;
	}
}
