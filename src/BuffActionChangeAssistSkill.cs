/*
 * Swaps the owner's assist skill to the skill ID in the row value when a layer is added, and
 * resets it when a layer is removed.
 */
using UnityEngine;

public class BuffActionChangeAssistSkill : BuffAction {
	public BuffActionChangeAssistSkill() {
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
		// Only the first buff to claim a skill ID is recorded for it.
		if (!unit.ChangedSkillBuffs.ContainsKey(skillId)) {
			unit.ChangedSkillBuffs.Add(skillId, buff);
		}
		unit.ChangeAssistSkill((int)resBuffAction.value);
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
		unit.ResetAssistSkill();
	}
}
