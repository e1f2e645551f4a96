/*
 * Applies a buff row either as damage scaled by max HP or as a level-scaled attribute change that
 * removal subtracts again.
 */
using UnityEngine;
using System;

public class BuffActionAttr : BuffAction {
	
	public BuffActionAttr() {
	}

	public override void OnAdd() {
		Calc();
	}

	public override void OnRemove() {
		Calc(-1);
	}

	public void Calc(int factor = 1) {
		if (!buff.HandleOverlay(factor, buff.ID, index)) {
			return;
		}
		MSUnitObject unit = buff.Owner;
		if (!unit) {
			return;
		}

		// cal and add attr change
		if (resBuffAction.attrName.Contains("hp")) {
			if (buff.Caster != null) {
				Damage damage = new Damage();
				damage.Init(buff.Caster.GetUnitInfo(), unit.GetUnitInfo());
				// For hp rows the value is in ten-thousandths of max HP: 500 with 2000 max HP
				// gives 100.
				damage.Calc((float)(unit.GetMaxHp() * resBuffAction.value / 10000.0));
				buff.HandleDamage(damage, unit);
			}
		} else {
			// Level scaling: value 10 and valueAdd 2 at level 3 give 14, added on apply and
			// subtracted on remove.
			double value = resBuffAction.value + resBuffAction.valueAdd * (buff.Level - 1);
			unit.AddAttr(resBuffAction.attrName, value * factor);
		}
	}
}
