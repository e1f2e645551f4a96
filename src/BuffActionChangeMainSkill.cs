/*
 * Swaps the owner's main skill to the row's skill ID on each added layer and records which buff
 * changed it; removal clears that record and resets the main skill, and both steps are skipped
 * when the overlay change is refused.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuffActionChangeMainSkill : BuffAction {
	public BuffActionChangeMainSkill() {
	}
	
	public override void OnAdd() {
		if (!buff.HandleOverlay(BuffAction.kFactorAdd, buff.ID, index)) {
			return;
		}
		MSUnitObject unit = buff.Owner;
		if (!unit) {
			return;
		}
		int skillId = (int)resBuffAction.value;
		if (!unit.ChangedSkillBuffs.ContainsKey(skillId)) {
			unit.ChangedSkillBuffs.Add(skillId, buff);
		}
		unit.ChangeMainSkill(skillId);
		unit.SelectSkill(skillId);
	}

	public override void OnRemove() {
		if (!buff.HandleOverlay(BuffAction.kFactorRemove, buff.ID, index)) {
			return;
		}
		MSUnitObject unit = buff.Owner;
		if (!unit) {
			return;
		}
		int skillId = (int)resBuffAction.value;
		if (unit.ChangedSkillBuffs.ContainsKey(skillId)) {
			unit.ChangedSkillBuffs.Remove(skillId);
		}
		unit.ResetMainSkill();
	}
}
