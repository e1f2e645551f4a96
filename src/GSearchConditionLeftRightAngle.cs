/*
 * Rejects targets outside TargetAngle degrees of the GetAngle result from SearchTrans, then runs
 * the side, distance and base checks.
 */
using UnityEngine;

public class GSearchConditionLeftRightAngle : GSearchConditionLeftRight
{
    public float TargetAngle;

    public override IGSearchObject Catch(GameObject targetObject, bool onlyCheck = false)
    {
        var targetPosition = targetObject.transform.position;
        float angle = MSUtil.GetAngle(SearchTrans.position, targetPosition);
        float abs = Mathf.Abs(angle);

        if (MSUtil.GetTargetDir(SearchTrans.position, targetPosition) == 1)
        {
            if (abs > TargetAngle)
            {
                return null;
            }
        }
        else
        {
            // For a target on the other side, the angle is measured from 180. Example: abs 150
            // with TargetAngle 40 leaves 30, which passes.
            if ((180 - abs) > TargetAngle)
            {
                return null;
            }
        }
        
        // With onlyCheck set, the interface is returned after the cone test alone, skipping the
        // side, distance, HP, floor and sector checks.
        if (onlyCheck)
        {
            var searchObject = GComponentUtil.GetInterface<MSGameObjectData, IGSearchObject>(targetObject);
            return searchObject;
        }


        return base.Catch(targetObject, false);
    }
}
