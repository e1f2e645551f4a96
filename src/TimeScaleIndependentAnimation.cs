/*
 * Plays legacy Animation states by hand on unscaled time. Play resets a state, and each Update
 * advances the state's normalized time by the base class's real-time delta until the state's
 * length is reached.
 */
using System;
using UnityEngine;

/// <summary>
/// Animation
/// </summary>
public class TimeScaleIndependentAnimation : TimeScaleIndependentUpdate
{
	public bool playOnStart;
	public string playOnStartStateName;
    private AnimationState currentState;
    private Action currentCompletionHandler;
    private float elapsedTime;
    private bool playing;
	
	public Animation ani;
	private bool first = false;
	private bool once = false;
	
	new public void Start()
	{
		if(playOnStart)
		{
			first = true;
			Play(playOnStartStateName, EndAni);
		}
	}
	
	/// <summary>
	/// 리플레이
	/// </summary>
	public void Replay()
	{
		if(first == true)
		{
			once = true;
			Play(playOnStartStateName, EndAni);
		}
	}
	public void EndAni()
	{

	}
	protected override void Update()
	{
		base.Update();

        if (!playing) return;

        elapsedTime += deltaTime;
        currentState.normalizedTime = elapsedTime / currentState.length;

		// At the end, a Loop state restarts and a Once state restarts only after Replay has set
		// the once flag. Any other wrap mode calls the completion handler, so a 2 s state finishes
		// after about 2 s of real time.
		if (elapsedTime < currentState.length) return;

        playing = false;

		if(currentState.wrapMode == WrapMode.Loop)
			Play(currentState.name);
		else if(currentState.wrapMode == WrapMode.Once)
		{
			if(once == true)
			{
				Play(currentState.name);
				once = false;
			}
		}
		else if(currentCompletionHandler != null)
			currentCompletionHandler();
	}

    public void Play(string stateName, Action completionHandler = null)
    {
        elapsedTime = 0;
        currentState = base.animation[stateName];
        currentState.normalizedTime = 0;
        currentState.enabled = true;
        currentState.time = 0;
        currentState.weight = 1;

        currentCompletionHandler = completionHandler;
        playing = true;
    }
}
