/*
 * Connects a tk2d sprite animator to the EffectEvent callbacks. Start routes the animator's
 * completion and frame-event delegates to handlers that raise EffectCompleted and
 * EffectEventTriger with this component. OnEnable plays the animation again each time the object
 * is enabled.
 */
using System;

public class Tk2dEffectEvent : EffectEvent 
{
	void	Start()
	{
		tk2dSpriteAnimator animator = GetComponent<tk2dSpriteAnimator>();
		if( animator != null )
		{
			// Plain assignment replaces any handler already set on these delegates instead of
			// adding to it.
			animator.AnimationCompleted		= new Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip>(Completed);
			animator.AnimationEventTriggered= new Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip, int>(EventTrigger);
		}
		
	}
	void	OnEnable()
	{
		tk2dSpriteAnimator animator	= GetComponent<tk2dSpriteAnimator>();
		animator.Play();
	}
	
	void	Update()
	{
	}
	
	void	Completed(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
	{
		if( EffectCompleted != null )
			EffectCompleted( this );
	}
	void	EventTrigger(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int currentFrame)
	{
		if( EffectEventTriger != null )
			EffectEventTriger( this );
	}
}
