/*
 * Spreads a skill's shots over the targets returned by skill.SearchTarget, choosing the first one
 * not already in _attackedTargets and recording it. Once every found target has been used, the
 * history is cleared and the first target is fired at without being recorded. Finish also clears
 * the history.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillMultipleTargetFire : SkillFireSelecter 
{
    protected List<IGSearchObject> _attackedTargets = new List<IGSearchObject>(10);
    public override void Fire (MSSkill skill)
    {
        List<IGSearchObject> targets = skill.SearchTarget(700.0f, false);

        Transform searchTrans = null;
        foreach (IGSearchObject target in targets)
        {
            bool isAlreadyAttack = false;
            foreach (IGSearchObject alreadyTarget in _attackedTargets)
            {
                // This is a reference comparison of the interface values.
                if (target == alreadyTarget)
                {
                    isAlreadyAttack = true;
                    break;
                }
            }
            if (isAlreadyAttack)
            {
                continue;
            }
            searchTrans = target.SearchTransform;
            _attackedTargets.Add(target);
            break;
        }
        if (searchTrans == null && targets.Count > 0)
        {
            _attackedTargets.Clear();
            searchTrans = targets[0].SearchTransform;
        }
        // When no targets are found, Fire is still called, with a null transform.
        skill.Fire(searchTrans);
    }

    public override void Finish ()
    {
        _attackedTargets.Clear();
    }
}
