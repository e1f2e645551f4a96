using UnityEngine;

/// <summary>
/// What a unit's behaviour senses around it: where its current target stands.
/// </summary>
public class UnitBehaviorSensor
{
    private readonly MSUnitObject unit;

    public UnitBehaviorSensor(MSUnitObject unit)
    {
        this.unit = unit;
    }

    /// <summary>
    /// The centre of the unit's target; without a target, the unit's own position.
    /// </summary>
    public Vector3 TargetCenter
    {
        get
        {
            MSUnitObject target = unit.Target;
            if (target == null)
            {
                return unit.CachedTrans.position;
            }

            return target.Center != null ? target.Center.position : target.CachedTrans.position;
        }
    }
}
