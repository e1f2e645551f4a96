/*
 * Knocks back the hit object through its ActionKnockback when IsHit is true. It passes the stored
 * info's Damage and MSObjectType, this trigger's position, and DistanceX and DistanceY. Awake
 * registers the component with a GObjectHitTrigger on the same object.
 */
using UnityEngine;

public class TriggerKnockback : GTriggerAction
{
    IGKeepAttack _hitInfo;

    protected  void OnSetInfo(IGKeepAttack info)
    {
        _hitInfo = info;
    }

    void Awake()
    {
        GObjectHitTrigger peerTrigger = gameObject.GetComponent<GObjectHitTrigger>();
        if (peerTrigger != null)
        {
            peerTrigger.AddTriggerAction(this);
        }
    }

    public bool IsHit = true;
    public int DistanceX = 1000;
    public int DistanceY = 500;


    public override void DoAction(Transform other)
    {
        base.DoAction(other);

        if (IsHit)
        {
            ActionKnockback actionKnockback = other.GetComponentInMSComponentObject<ActionKnockback>();
			if (actionKnockback != null)
            {
				actionKnockback.KnockBack(_hitInfo.Damage, 100, this.transform.position, _hitInfo.MSObjectType, DistanceX, DistanceY);
				
            }
        }

    }
}
