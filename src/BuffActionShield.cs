/*
 * Cuts incoming damage by a percentage, can cap the damage let through, and ends once a capacity
 * or hit count runs out.
 */
using UnityEngine;

public class BuffActionShield : BuffAction {
	private int value;
	private int count;
	
	public BuffActionShield() {
	}
	
	public override void OnAdd() {
		if (!buff.HandleOverlay(BuffAction.kFactorAdd, buff.ID, index)) {
			return;
		}
		MSUnitObject unit = buff.Owner;
		if (unit == null) {
			return;
		}
		// Capacity comes from max HP, rounded: 2000 max HP with maxValue 1500 gives 300.
		value = Mathf.Max(0, (int)(unit.GetMaxHp() * resBuffAction.maxValue / 10000.0f + 0.5f));
		count = Mathf.Max(0, resBuffAction.maxCount);
	}
	
	public override bool OnBeforeDamage(Damage damage) { // must after damage
		bool isOver = false;
		
		MSUnitObject unit = buff.Owner;
		if (unit == null) {
			return true;
		}
		if (damage.Value <= 0) {
			return false;
		}
		// Triggers only when damage over max HP (boolValue set) or current HP over max HP reaches
		// percent2/10000.
		float basePercent = (resBuffAction.boolValue ? (float)damage.Value : (float)unit.GetHp()) / unit.GetMaxHp();
		if (basePercent < resBuffAction.percent2 / 10000.0f) {
			return false;
		}

		// E.g. damage 400 with percent 5000: 200 is cut and 200 passes, clamped to the cap of 300
		// when maxValue is set, and a capacity of 300 drops to 100.
		int subHp = (int)((float)damage.Value * resBuffAction.percent / 10000.0f + 0.5f); // real value shoud subHp
		int total_value = 0;
		if (resBuffAction.maxValue == 0) {
			total_value = Mathf.Max(0, damage.Value - subHp);
		} else {
			int max_percent = (int)((float)unit.GetMaxHp() * resBuffAction.maxValue / 10000.0f + 0.5f);
			total_value = MSUtil.Limit(damage.Value - subHp, 0, max_percent);
		}

		damage.Value = total_value;

		if (resBuffAction.maxValue > 0) {
			value = Mathf.Max(0, value - subHp);
			if (value == 0) {
				isOver = true;
			}
		}
		
		// Each triggered hit uses one charge; reaching 0 capacity or 0 charges returns true, which
		// stops the later actions in Buff.OnBeforeDamage.
		if (resBuffAction.maxCount > 0) {
			count --;
			if (count == 0) {
				isOver = true;
			}
		}
		return isOver;
	}
}
