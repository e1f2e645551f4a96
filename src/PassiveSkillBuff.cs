/*
 * Registers the buff in the owner's PassiveBuffs by ID on top of the base registration, and
 * removes that entry again when the buff removes itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class PassiveSkillBuff : Buff {
	
	public PassiveSkillBuff() {
	}

	protected override void AddToOwner(bool needRemoveActions = false) {
		if (Owner == null) {
			return;
		}
		base.AddToOwner(needRemoveActions);
		Owner.PassiveBuffs.Add(ID, this);
	}

	protected override void RemoveSelf() {
		if (Owner == null) {
			return;
		}
		base.RemoveSelf();
		if (Owner.PassiveBuffs.ContainsKey(ID)) {
			Owner.PassiveBuffs.Remove(ID);
		}
	}
}
