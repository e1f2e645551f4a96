/*
 * When the owner casts the skill named by the action's value, adds another buff to the owner with
 * a chance counted out of 10000.
 */
using UnityEngine;

public class BuffActionCastSkillAddBuff : BuffAction
{
    public BuffActionCastSkillAddBuff()
    {
    }

    public override bool OnCastSkill (Skill skill)
    {
        var owner = buff.Owner;
        if (owner == null) {
            return true;
        }

        if (skill.ID != (int)resBuffAction.value) {
            return false;
        }
        // Range(1, 10001) yields 1..10000, so prob 2500 gives a 25% chance.
        int randomValue = UnityEngine.Random.Range(1, 10001);
        if (randomValue > resBuffAction.prob) {
            return false;
        }

        // A level of -1 means the new buff inherits this buff's level.
        int actionLevel = resBuffAction.level == -1 ? buff.Level : resBuffAction.level;
        owner.AddBuff (resBuffAction.buffID, actionLevel, buff.Caster);

        return false;
    }
}
