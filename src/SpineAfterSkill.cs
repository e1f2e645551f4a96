/*
 * Restarts a Spine animation on enable. When its first event arrives and the name contains
 * "Event_Shot", it forwards the target recorded by DoAction to DoActionMessage receivers on this
 * GameObject. The handler unsubscribes after that first event whatever its name, and OnDisable
 * unsubscribes too.
 */
using System;
using System.Linq;
using UnityEngine;
using Spine;

public class SpineAfterSkill : GTriggerAction 
{
	public SkeletonAnimation _skeletonAni;
	private Transform _other;

	void Awake()
	{
	}

	protected void OnEnable ()
	{
		if (_skeletonAni == null)
			return;
		// With no animation name the skeleton is only initialized and no event handler is
		// attached.
		if( string.IsNullOrEmpty(_skeletonAni._animationName) )
			_skeletonAni.Initialize();
		else
		{
			_skeletonAni.Update();
			if(_skeletonAni.state != null)
			{
				_skeletonAni.state.SetAnimation(0,_skeletonAni._animationName,false);
				_skeletonAni.state.Event += OnEvent;
			}
		}
	}
	protected override void OnDisable()
	{
		base.OnDisable();
		if (_skeletonAni != null && _skeletonAni.state != null)
			_skeletonAni.state.Event -= OnEvent;
	}

	public override void DoAction (Transform other)
	{
		_other = other;
	}

	void OnEvent (object _sender, EventTriggeredArgs _args)
	{ 
		if (_skeletonAni == null)
			return;
		if(_args.Event.Data.Name.Contains("Event_Shot"))
		{
			SendMessage("DoActionMessage", _other, SendMessageOptions.DontRequireReceiver);
		}
		_skeletonAni.state.Event -= OnEvent;

	}
}
