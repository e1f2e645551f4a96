/*
 * Registers the buff in the owner's ActiveBuffs by ID on top of the base registration, and removes
 * that entry again when the buff removes itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActiveSkillBuff : Buff {

	public ActiveSkillBuff() {
	}

	protected override void AddToOwner(bool needRemoveActions = false) {
		if (Owner == null) {
			return;
		}
		base.AddToOwner(needRemoveActions);
		Owner.ActiveBuffs.Add(ID, this);
	}

	protected override void RemoveSelf() {
		if (Owner == null) {
			return;
		}
		base.RemoveSelf();
		if (Owner.ActiveBuffs.ContainsKey(ID)) {
			Owner.ActiveBuffs.Remove(ID);
		}
	}
}
