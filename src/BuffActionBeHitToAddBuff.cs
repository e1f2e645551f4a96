/*
 * Before damage lands, may add another buff to the owner when its HP is low enough and a chance
 * roll succeeds.
 */
using UnityEngine;
using System;

public class BuffActionBeHitToAddBuff : BuffAction {
	
	public BuffActionBeHitToAddBuff() {
	}
	
	public override bool OnBeforeDamage(Damage damage) { // must after damage
		MSUnitObject unit = buff.Owner;
		if (unit == null) {
			return true;
		}
		float health = (float)unit.GetHp() / (float)unit.GetMaxHp();
		if (health > resBuffAction.percent / 10000.0f) {
			return false;
		}

		// The roll is 1 to 10000 against prob, so prob 2500 gives a 25% chance.
		int rate = UnityEngine.Random.Range(1, 10001); // default 10000 max
		if (rate > resBuffAction.prob) {
			return false;
		}
		int buff_level = resBuffAction.level == -1 ? buff.Level : resBuffAction.level;
		unit.AddBuff(resBuffAction.buffID, buff_level, buff.Caster);
		return true;
	}
}
