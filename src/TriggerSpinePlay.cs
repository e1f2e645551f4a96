/*
 * Plays the SkeletonAnimation's configured animation once per hit on track 0. When _isDespawn is
 * set, completion sends DoActionMessage to sibling components and then despawns the object. The
 * Complete handler removes itself after one call and is also removed on disable.
 */
using UnityEngine;
using Spine;

/// <summary>
/// Trigger spine play.
/// </summary>
public class TriggerSpinePlay : GTriggerAction
{
	SkeletonAnimation _skeletonAni;
	[SerializeField]
	bool _isDespawn = false;
	Transform _other=null;

	void Awake()
	{
		// Awake needs a SkeletonAnimation on this object or a child, because it is used here
		// without a check.
		_skeletonAni = GetComponentInChildren<SkeletonAnimation>();
		_skeletonAni.Update();
	}

	protected override void OnDisable()
	{
	    base.OnDisable();
	    _skeletonAni.state.Complete -= OnComplete;
	}

	public override void DoAction(Transform other)
	{
		this._other=other;
		if(_skeletonAni!=null)
		{
			if(string.IsNullOrEmpty(_skeletonAni._animationName))
			{
				_skeletonAni.Initialize();
			}
			else
			{
				_skeletonAni.state.SetAnimation(0, _skeletonAni._animationName, false);
				_skeletonAni.state.Complete += OnComplete;
			}
		}
	}

	void OnComplete(object sender,CompleteArgs args)
	{
        if (_isDespawn)
        {
            SendMessage("DoActionMessage", _other, SendMessageOptions.DontRequireReceiver);
            GObjectDespawner despawn = GetComponent<GObjectDespawner>();
            if(despawn != null)
            {
                despawn.Despawn();
            }
        }
		_skeletonAni.state.Complete -= OnComplete;
	}
}
