/*
 * Picks an enemy target for a unit from Battle's enemy list, skipping invalid units and, in PVP,
 * units on another floor. SelectNearest keeps a living running target, otherwise takes the enemy
 * with the smallest edge gap. SelectScreenRandomTarget picks randomly among on-screen enemies,
 * preferring those ahead in the facing direction. Both write unit.Target and unit.Targets.
 */
using UnityEngine;
using System.Collections.Generic;

public class TargetFilter 
{
    public static MSUnitObject SelectNearest(MSUnitObject unit, float distance, bool needClear = false)
    {
        if (needClear)
        {
            unit.Targets.Clear();
        }
        // needClear empties Targets but not Target, so a live running target is still returned
        // unchanged.
        if (unit.Target != null && unit.Target.IsDead == false && unit.Target.IsRunning)
        {
            return unit.Target;
        }

        MSUnitObject curTarget = null;
        List<MSUnitObject> unitList = Battle.Instance.GetEnemyTargets(unit);
        float d1 = 0;
        float dist = 0;
        float radiusGap = 0;
        for (int i = 0; i < unitList.Count; ++i)
        {
            if (unitList[i].IsValid() == false) continue;
            //서로 다른 층은 타겟팅 하지 않는다.
            if (InstanceManager.GetInstance.GameState == GameStateType.GamePVP && unitList[i].PVPFloor != unit.PVPFloor)
            { 
                continue;
            }
            // The gap subtracts both radii and the fire range from the center distance. Example:
            // centers 500 apart, radii 20 and 30, range 200 give 250.
            radiusGap = unit.GetRadius() + unit.GetFireRange() + unitList[i].GetRadius();
            Vector3 targetPos = unitList[i].CachedTrans.position;
            if (curTarget == null)
            {
                dist = Vector3.Distance(unit.CachedTrans.position, targetPos);
                dist -= radiusGap;
                // Only the first candidate is tested against distance; later ones just have to
                // beat the current best, which is already under it.
                if (dist < distance)
                {
                    curTarget = unitList[i];
                    unit.Target = curTarget;
                }
                else
                {
                    dist = 0;
                }
            }
            else
            {
                d1 = Vector3.Distance(unit.CachedTrans.position, targetPos);
                d1 -= radiusGap;
                if (d1 < dist)
                {
                    curTarget = unitList[i];
                    unit.Target = curTarget;
                    dist = d1;
                }
            }
        }
        if (curTarget != null)
        {
            unit.Targets.Add(curTarget);
        }
        // The count includes entries left from earlier calls unless needClear was set.
        return unit.Targets.Count > 0 ? unit.Target : null;
    }

    public static MSUnitObject SelectScreenRandomTarget(MSUnitObject unit, float distance = 0, bool isTraceReverse = true)
    {
        MSUnitObject target = null;
        List<MSUnitObject> unitList = Battle.Instance.GetEnemyTargets(unit);
        float curDistance = 0f;

        List<MSUnitObject> validUnitList = new List<MSUnitObject>();
        unit.Targets.Clear();

        for (int i = 0; i < unitList.Count; ++i)
        {
            if (unitList[i].IsValid() == false) continue;
            if (InstanceManager.GetInstance.GameState == GameStateType.GamePVP && unitList[i].PVPFloor != unit.PVPFloor)
            {
                continue;
            }

            target = unitList[i];
            if (MSUtil.IsInScreen(target.transform.position))
            {
                // Targets gets every on-screen enemy, while validUnitList keeps only those at
                // least distance ahead. Example: facing Left at x 100 with distance 50 needs
                // target x of 50 or less.
                unit.Targets.Add(target);
                if (unit.CurDirection.HasValue(MSDirection.Left) && target.transform.position.x <= unit.transform.position.x - distance)
                {
                    validUnitList.Add(target);
                }
                else if (unit.CurDirection.HasValue(MSDirection.Right) && target.transform.position.x >= unit.transform.position.x + distance)
                {
                    validUnitList.Add(target);
                }
            }
        }

        if (validUnitList.Count > 0)
        {
            unit.Target = validUnitList[Random.Range(0, validUnitList.Count)];
        }
        else if (isTraceReverse)
        {
            // When none is ahead, the fallback picks any on-screen enemy.
            if (unit.Targets.Count > 0)
            {
                unit.Target = unit.Targets[Random.Range(0, unit.Targets.Count)];
            }
        }
        // With isTraceReverse false, a target is returned only when one lay ahead; otherwise any
        // on-screen enemy counts.
        if (isTraceReverse)
        {
            return unit.Targets.Count > 0 ? unit.Target : null;
        }
        else
        {
            return validUnitList.Count > 0 ? unit.Target : null;
        }

        
    }
}
