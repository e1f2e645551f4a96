/*
 * Upper-body skill state. BeginState hooks the Spine callbacks once and plays the clip named in
 * SkillInfo with its loop flag, so SkillInfo must be assigned first. When the skill clip
 * completes, the upper body returns to Stand, and a non-looping skill is also marked ended. A
 * looping skill is marked ended only through setEndState.
 */
using UnityEngine;

public class SlugUpperSkillState : SlugUpperState
{
    private bool isStateEnd;

    private MSSkillInfo _skillInfo;
    public SlugUpperSkillState()
    {
        m_stateType = StateType.Skill;
    }

    public MSSkillInfo SkillInfo
    {
        get { return _skillInfo; }
        set { _skillInfo = value; }
    }

    public override void Init()
    {

    }

    public override void CreateAnimationName()
    {

    }

    public override void BeginState()
    {

        isStateEnd = false;

        SlugObjectUpper.UpperModel.state.Event -= OnEvent;
        SlugObjectUpper.UpperModel.state.Event += OnEvent;

        SlugObjectUpper.UpperModel.state.Complete -= OnComplete;
        SlugObjectUpper.UpperModel.state.Complete += OnComplete;

        SlugObjectUpper.ChangeAnimation(0, _skillInfo.SkillAniName, _skillInfo.SkillAniLoop, false);
    }

    public override void EndState()
    {
        isStateEnd = false;
    }

    public override bool IsEndState()
    {
        return isStateEnd;
    }

    /// <summary>
    /// Lets outside code end a looping skill, which OnComplete never marks as ended.
    /// </summary>
    public void setEndState(bool _isStateEnd)
    {
        isStateEnd = _isStateEnd;
    }

    public void OnEvent(object _sender, Spine.EventTriggeredArgs _args)
    {
        if (_args.Event.Data.Name.Contains("_Complete"))
        {
            // 범람 발사 후에 바로 다른 상태로 진입하지 않는 문제 수정
            if (StateController.SlugController.IsFloodAttackMode)
                StateController.ChangeUpperState(StateType.Stand);
        }
        else if (_args.Event.Data.Name.Contains("Event_Shake"))
        {
            CameraShake._instance.Shake(CameraShake.Axis.Both, 0.04f, 0.05f);
        }
    }

    public void OnComplete(object _sender, Spine.CompleteArgs _args)
    {
        // Only completions whose sender text contains "Skill" are handled; others leave the state
        // untouched.
        if (!_sender.ToString().Contains("Skill"))
            return;

        if (!_skillInfo.SkillAniLoop)
        {
            isStateEnd = true;
        }

        StateController.ChangeUpperState(StateType.Stand);
    }
}
