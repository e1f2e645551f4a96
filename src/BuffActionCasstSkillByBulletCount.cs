/*
 * On each buff tick, fires one of the owner's skills once the owner has fired at least the
 * configured number of bullets, then resets the owner's bullet counter.
 */
using UnityEngine;
 
public class BuffActionCasstSkillByBulletCount : BuffAction
{
    public BuffActionCasstSkillByBulletCount()
    {
    }
    public override void OnDotHot()
    {
        base.OnDotHot();
        var caster = buff.Caster;
        if (!caster)
        {
            return;
        }
        var owner = buff.Owner;
        if (!owner)
        {
            return;
        }
 
        int skillID = (int)resBuffAction.value;
        int bulletCount = resBuffAction.BulletCount; 
        
        Skill skill = owner.GetSkill(skillID);
        if (skill != null)
        {
            int firedCount = owner.FiredBulletCount;
            // With BulletCount 5, the skill triggers at 5 or more fired bullets and the counter
            // starts again from 0.
            if (firedCount >= bulletCount)
            {
                skill.Trigger(Vector3.zero);
                owner.FiredBulletCount = 0;
            }
        }
    }
}
