/*
 * Runs a skill action. It plays "Skill" followed by skillIndex, and when the animation raises
 * "Event_Shot" it fires the child MSSkill whose Property.SkillIndex equals skillID. It resumes the
 * owner's controller when an animation containing "Skill" completes. Skills are gathered and
 * initialised after data loads.
 */
using UnityEngine;
using Spine;

// 状态：技能
public class SkillState : MSState
{
	/// <summary>
	/// skillIndex only names the animation and skillID only picks the skill, so both must be set.
	/// For example, skillIndex 2 plays "Skill2".
	/// </summary>
	[HideInInspector]
	public int skillIndex;
	[HideInInspector]
	public int skillID = 0;
	private MSSkill[] m_skills;

	protected override void Awake()
	{
		StateType = global::StateType.Skill;
	}

	public override void InitializeAfterLoadData()
	{
		base.InitializeAfterLoadData();
		InitSkills();

		// Remove-then-add keeps a single subscription when data is loaded again.
		m_skeletonAnim.state.Event -= OnEvent;
		m_skeletonAnim.state.Event += OnEvent;

		m_skeletonAnim.state.Complete -= OnComplete;
		m_skeletonAnim.state.Complete += OnComplete;
	}

	protected virtual void OnEvent(object _sender, EventTriggeredArgs _args) 
	{
		// This is an exact match, unlike the Contains tests in the other states.
		if (_args.Event.Data.Name.Equals("Event_Shot"))
		{
			UseSkill();
		}
	}

	protected void OnComplete(object _sender, CompleteArgs _args)
	{
		if (_sender.ToString().Contains("Skill"))
		{
			StateController.Owner.ResumeController(this);
		}
	}

	protected override void CreateAnimationName()
	{
		m_animationName = "Skill" + skillIndex;
	}

	public override void BeginState()
	{
		PlayAnimation();
	}

	public override void EndState()
	{

	}

	private void InitSkills()
	{
		m_skills = GetComponentsInChildren<MSSkill>();
		if (m_skills == null)
		{
			return;
		}
		
		foreach (MSSkill skill in m_skills)
		{
		    skill.InitSkill();
		}
	}

	private void UseSkill()
	{
		MSSkill skill = GetSkill(skillID);
		if (skill != null)
		{
			skill.Fire();
		}
	}

	public MSSkill GetSkill(int _skillID)
	{
		if (m_skills != null)
		{
			for (int index=0; index<m_skills.Length; index++)
			{
				// Returns the first skill with a matching SkillIndex, or null, in which case
				// UseSkill fires nothing.
				if (m_skills[index].Property.SkillIndex == _skillID)
				{
					return m_skills[index];
				}
			}
		}

		return null;
	}

	protected override void PlayAnimation()
	{
		ChangeAnimation(0, m_animationName, false, true);
		if (GetComponent<MSEnemyData>())
		{
			SoundController._instance.Get(GetComponent<MSEnemyData>().Info.SkeletonAnimationPath, "Skill", 0);
		}
	}
}
