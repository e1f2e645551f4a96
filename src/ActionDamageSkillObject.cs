/*
 * A damage receiver for skill objects. Hit goes straight to the inherited DoDamage and skips the
 * mission-end, shield, debuff, death and number steps of ActionDamage.Hit. computeDamage keeps
 * fractions.
 */
using UnityEngine;

public class ActionDamageSkillObject : ActionDamage
{
    public override void Hit(Transform fromTrans, IGBaseicState sourceObject,
            EWeaponAttackTypes weaponType, string weaponDieSkeleton,
            string weaponDieAni, string weaponDieEffect,
            int damage, int objectType, int attackerLevel, float fireRate,
            int weaponDamageCorrect, int skillPower,
            int reducePercent, int criticalChance, float criticalDamagePercent,
            int minDamagePercent, int maxDamagePercent,
            int debuffStatus)
    {
        //扣血
        HitState hitState = HitState.Normal;
        // HP drops here, but no state change, number or head tilt follows.
        int hurtValue = DoDamage(weaponType, sourceObject, damage, ref hitState, criticalDamagePercent, attackerLevel, fireRate,
            weaponDamageCorrect, minDamagePercent, maxDamagePercent, skillPower, reducePercent, criticalChance);
    }

    /// <summary>
    /// 计算伤害
    /// </summary>
    protected override float computeDamage(float damage, float fireRate, int weaponDamageCorrect, int minDamagePercent, int maxDamagePercent, int skillPower)
    {
        damage = GUnitySingleton<GameStatus>.instance.GetDamage(damage, minDamagePercent, maxDamagePercent); 
        if (0 != skillPower)
        {
            // Unlike the base version there is no int cast, so 41 with skillPower 150 stays 61.5
            // until DoDamage rounds the final value up.
            damage = damage * skillPower / 100.0f;
        }
        else
        {
            damage = damage * fireRate * weaponDamageCorrect / 100.0f;
        }

        return damage;
    }

}
