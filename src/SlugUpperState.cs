/*
 * Upper-body animation states for a slug object, switched by SlugUpperStateController. EnableState
 * ends whichever state is current, then starts this one. Move and Jump play a start clip and
 * switch to a loop once the start clip completes. WillBeEnd plays their end clip, and IsEndState
 * stays false until that clip completes, so the controller keeps waiting. Stand reports that it
 * can end at any time.
 */
using System;
using UnityEngine;

public abstract class SlugUpperState
{
    /// <summary>
    /// Each subclass constructor sets this value, and the controller looks states up by it.
    /// </summary>
    public StateType m_stateType;

    public StateType StateType
    {
        get { return m_stateType; }
    }

    public SlugUpperStateController StateController { set; get; }
    public MSSlugObject SlugObjectUpper { set; get; }

    public abstract void Init();
    public abstract void CreateAnimationName();
    /// <summary>
    /// Both paths return true. If this state is already current, it is ended and started again.
    /// </summary>
    public bool EnableState()
    {
        var curState = StateController.GetCurrentState();

        if (curState == null)
        {
            CreateAnimationName();
            BeginState();

            return true;
        }

        // The previous state is ended first, so its flags are reset before the new animation
        // starts.
        curState.EndState();

        CreateAnimationName();
        BeginState();

        return true;
    }

    public abstract void BeginState();
    /// <summary>
    /// The default state has no wind-down step and can end immediately.
    /// </summary>
    public virtual void WillBeEnd()
    {
        return;
    }
    public virtual bool IsEndState()
    {
        return true;
    }
    public abstract void EndState();
}

public class SlugUpperStandState : SlugUpperState
{
    public SlugUpperStandState()
    {
        m_stateType = StateType.Stand;
    }

    public override void Init() { }

    public override void CreateAnimationName() { }

    public override void BeginState()
    {
        SlugObjectUpper.ChangeAnimation(SpineState.Layer_Zero, "Stand", true);
    }

    public override bool IsEndState()
    {
        return true;
    }

    public override void EndState() { }
}

public class SlugUpperMoveState : SlugUpperState
{
    bool m_willBeEnd = false;
    bool m_isEndState = false;

    bool m_isSeparationAni = false;

    public SlugUpperMoveState()
    {
        m_stateType = StateType.Move;
    }

    public override void Init() { }

    public override void CreateAnimationName() { }

    protected virtual void OnEvent(object _sender, Spine.EventTriggeredArgs _args)
    {
        // Any event whose name contains Event_Shake triggers a short camera shake on both axes.
        if (_args.Event.Data.Name.Contains("Event_Shake"))
        {
            CameraShake._instance.Shake(CameraShake.Axis.Both, 0.03f, 0.05f);
        }
    }

    protected virtual void OnComplete(object _sender, Spine.CompleteArgs _args)
    {
        // Completions are identified by substrings of the sender's string form. Anything without
        // Move is ignored.
        if (_sender.ToString().Contains("Move") == false)
        {
            return;
        }

        // The Start and End checks are independent. A completion whose text contains Start
        // switches to the looping clip.
        if (_sender.ToString().Contains("Start"))
        {
            SlugObjectUpper.ChangeAnimation(SpineState.Layer_Zero, "Move_Loop", true);
        }

        if (_sender.ToString().Contains("End"))
        {
            m_isEndState = true;
        }
    }

    public override void BeginState()
    {
        m_willBeEnd = false;
        m_isEndState = false;
        m_isSeparationAni = false;

        // The flag is forced on, so WillBeEnd and IsEndState always take the end-clip path after
        // BeginState.
        m_isSeparationAni = true;

        // Removing the handlers before adding them keeps repeated BeginState calls from
        // registering the handlers twice. Removing a handler that isn't registered has no effect.
        SlugObjectUpper.UpperModel.state.Event -= OnEvent;
        SlugObjectUpper.UpperModel.state.Complete -= OnComplete;

        SlugObjectUpper.UpperModel.state.Event += OnEvent;
        SlugObjectUpper.UpperModel.state.Complete += OnComplete;

        SlugObjectUpper.ChangeAnimation(SpineState.Layer_Zero, "Move_Start", true);
    }

    public override void WillBeEnd()
    {
        // Only the first call plays the end clip. The controller calls WillBeEnd every frame while
        // IsEndState is false.
        if (m_willBeEnd == true || m_isSeparationAni == false)
        {
            return;
        }

        m_willBeEnd = true;
        if (m_isSeparationAni == true)
        {
            SlugObjectUpper.ChangeAnimation(SpineState.Layer_Zero, "Move_End");
        }
    }

    public override bool IsEndState()
    {
        // This stays false until OnComplete sees an End clip finish.
        if (m_isSeparationAni == true)
        {
            return m_isEndState;
        }

        return true;
    }

    public override void EndState()
    {
        // The flags are reset here, but the handlers stay subscribed. The next BeginState removes
        // them and adds them again.
        m_willBeEnd = false;
        m_isEndState = false;
        m_isSeparationAni = false;
    }
}

public class SlugUpperJumpState : SlugUpperState
{
    bool m_willBeEnd = false;
    bool m_isEndState = false;

    bool m_isSeparationAni = false;

    public SlugUpperJumpState()
    {
        m_stateType = StateType.Jump;
    }

    public override void Init() { }

    public override void CreateAnimationName() { }

    protected virtual void OnEvent(object _sender, Spine.EventTriggeredArgs _args)
    {
        if (_args.Event.Data.Name.Contains("Event_Shake"))
        {
            CameraShake._instance.Shake(CameraShake.Axis.Both, 0.03f, 0.05f);
        }
    }

    protected virtual void OnComplete(object _sender, Spine.CompleteArgs _args)
    {
        if (_sender.ToString().Contains("Jump") == false)
        {
            return;
        }

        // A completed Jump_Start switches to the looping Jump_Loop clip.
        if (_sender.ToString().Contains("Start"))
        {
            SlugObjectUpper.ChangeAnimation(SpineState.Layer_Zero, "Jump_Loop", true);
        }

        if (_sender.ToString().Contains("End"))
        {
            m_isEndState = true;
        }
    }

    public override void BeginState()
    {
        m_willBeEnd = false;
        m_isEndState = false;
        m_isSeparationAni = false;

        m_isSeparationAni = true;

        SlugObjectUpper.UpperModel.state.Event -= OnEvent;
        SlugObjectUpper.UpperModel.state.Complete -= OnComplete;

        SlugObjectUpper.UpperModel.state.Event += OnEvent;
        SlugObjectUpper.UpperModel.state.Complete += OnComplete;

        // Unlike the move start clip, this clip is started without the looping argument.
        SlugObjectUpper.ChangeAnimation(SpineState.Layer_Zero, "Jump_Start");
    }

    public override void WillBeEnd()
    {
        if (m_willBeEnd == true || m_isSeparationAni == false)
        {
            return;
        }

        m_willBeEnd = true;
        if (m_isSeparationAni == true)
        {
            // This end clip must complete before IsEndState lets the controller switch away.
            SlugObjectUpper.ChangeAnimation(SpineState.Layer_Zero, "Jump_End");
        }
    }

    public override bool IsEndState()
    {
        if (m_isSeparationAni == true)
        {
            return m_isEndState;
        }

        return true;
    }

    public override void EndState()
    {
        m_willBeEnd = false;
        m_isEndState = false;
        m_isSeparationAni = false;
    }
}
