using UnityEngine;

/// <summary>
/// Rotates this object toward the observed target. MSUtil.GetAngle gives the angle to the target,
/// and the base class's _rotateInvoke turns it into the local rotation; a null target leaves the
/// rotation unchanged.
/// </summary>
public class GObjectLookAtTarget : GLookAtTrget 
{
	protected Transform _sourceTrans;

	protected virtual void Awake()
	{
		_sourceTrans = transform;
    }

    public override void OnUpdateObserverState(SearchTargetParam observerData)
    {
        if (observerData.TargetTrans != null)
        {
            float angle = MSUtil.GetAngle(_sourceTrans.position, observerData.TargetTrans.position);

            _sourceTrans.localRotation = _rotateInvoke(angle);
        }
    }
}
