/*
 * Runs the hero's skill state. It plays a shot animation with the fixed "Grenade" suffix, and on
 * any Spine event whose sender string contains "Grenade" it fires the MSSkill matching skillID, at
 * end of frame, toward a point 370 units ahead of the owner. Skills are collected from children
 * and initialised on load; updateSkills rescans without initialising. BeginState plays the
 * animation and broadcasts AttackStart, and EndState broadcasts AttackEnd.
 */
using UnityEngine;
using Spine;
using System.Text;
using System.Collections;

public class HeroSkillState : AttackState
{
	[HideInInspector]
	public int skillIndex;
	[HideInInspector]
	public int skillID;
	private MSSkill[] m_skills;
	
	//--------------------------------------------------------------------------------------------------
	protected override void Awake()
	{
		StateType = StateType.Skill;
	}
	
	public override void InitializeAfterLoadData()
	{ 
		base.InitializeAfterLoadData ();

		InitSkills();
		// Removing before adding keeps repeated loads from subscribing the handlers twice.
		m_skeletonAnim.state.Event -= OnEvent;
		m_skeletonAnim.state.Event += OnEvent;
		
		m_skeletonAnim.state.Complete -= OnComplete;
		m_skeletonAnim.state.Complete += OnComplete;
	}
	
	protected virtual void OnEvent (object _sender, EventTriggeredArgs _args)
	{
		// Events are not filtered by name here, so any event passing the sender check fires the
		// skill.
		if (_sender.ToString().Contains("Grenade") == true)
		{
			StartCoroutine(FireBombWeaponInDelay());
		}
	}
	
	protected void OnComplete (object _sender, CompleteArgs _args)
	{
		
	}
	
	private IEnumerator FireBombWeaponInDelay()
	{
		// wait until the end of the frame
		yield return new WaitForEndOfFrame();
		FireBombWeapon();
	}
	
	private void FireBombWeapon()
	{	
		MSSkill mSSkill = GetSkill(skillID);
		if(mSSkill != null)
		{
			// Uses a fixed offset rather than a weapon radius. Example: owner x 100 facing left
			// gives a target x of -270.
			float attackRadius = 370F;
			Vector3 targetPosition = StateController.Owner.CachedTrans.position;
			//fire static grenade
			targetPosition.x += StateController.Owner.CurDirection.HasValue(MSDirection.Right) ? attackRadius : -attackRadius;

			// Facing left turns the skill 180° about y, mirroring it.
			if(StateController.Owner.CurDirection.HasValue(MSDirection.Right))
				mSSkill.Fire (targetPosition, Quaternion.Euler(new Vector3(0.0F, 0.0F, 0.0F)));
			else
				mSSkill.Fire (targetPosition, Quaternion.Euler(new Vector3(0.0F, 180F, 0.0F)));
		}
	}
	
	protected override void CreateAnimationName()
	{
		// Overwritten on every build, so the suffix is always "Grenade".
		m_animType = "Grenade";
		StringBuilder builder = new StringBuilder(30);
		StateType reservedState = StateController.ReservedState;
		StateType curBaseStateType = StateController.CurBaseStateType == StateType.JumpSit ? StateType.Stand : StateController.CurBaseStateType;
		
		RemoveAttackStateType(ref reservedState);
		
		if(reservedState.HasValue(StateType.JumpSit))
		{
			builder.Append("JumpShot");
			builder.Append("_");
			builder.Append("Down");
			builder.Append("_");
		}
		else
		{
			// Append AnimatonName - Stand, Jump, Shot and SitShot
			if ( reservedState.HasValue(StateType.SitMove))
			{
				builder.Append(StateType.Sit);
			} 
			else
			{
				builder.Append(reservedState == StateType.None ? curBaseStateType : reservedState);
			}

			builder.Append("Shot");
			builder.Append("_");
			
			if (StateController.ReservedState.HasValue(StateType.Melee) || StateController.ReservedState.HasValue(StateType.Grenade))
			{
				RemoveDirectionUpFromCurDirection();
			}		
			
			builder.Append(ConvertDirectionToString());
			builder.Append("_");
		}
		
		// Append equipped weapon's animation type
		if(!string.IsNullOrEmpty(m_animType))
		{
			builder.Append(m_animType);
		}
		AnimationName = builder.ToString();
	}

	//--------------------------------------------------------------------------------------------------
	public override void BeginState()
	{
		PlayAnimation();
		StateController.Owner.BroadcastMessage("Broadcast_AttackStart");	
	}
	
	public override void EndState()
	{
		// Cancel Animation EVENT Message
		StateController.Owner.BroadcastMessage("Broadcast_AttackEnd");
	}
	
	private void InitSkills()
	{
		m_skills = GetComponentsInChildren<MSSkill>();
		if (m_skills == null)
		{
			return;
		}
		foreach(MSSkill skill in m_skills)
		{
			skill.InitSkill(null);
		}
	}
	
	/// <summary>
	/// Refreshes the skill list without calling InitSkill on newly found skills.
	/// </summary>
	public void updateSkills()
	{
		m_skills = GetComponentsInChildren<MSSkill>();
	}

	private void UseSkill()
	{
		MSSkill mSSkill = GetSkill(skillID);
		if (mSSkill != null)
		{
			mSSkill.Fire();
		}
	}
	
	/// <summary>
	/// Linear search that returns the first skill whose Property.SkillIndex equals the id, or null
	/// when none match or nothing is loaded.
	/// </summary>
	public MSSkill GetSkill(int _skillID)
	{
		if (m_skills != null)
		{
			for (int i = 0; i < m_skills.Length; i++)
			{
				if (m_skills[i].Property.SkillIndex == _skillID)		
				{
					return m_skills[i];
				}
			}
		}
		return null;
	}
	
	protected override void PlayAnimation()
	{		
		 ChangeAnimation(0, m_animationName, false, true);

		//播放角色动作音效
		if(GetComponent<MSEnemyData>()){
			// The skill sound plays only for owners carrying MSEnemyData.
			SoundController._instance.Get(GetComponent<MSEnemyData>().Info.SkeletonAnimationPath,"Skill",0);
		}
	}
}
