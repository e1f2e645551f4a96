/*
 * Deals interval damage that grows with its layers, and adds or removes layers of its own buff
 * depending on the owner's current HP.
 */
using UnityEngine;

public class BuffActionHPRatio : BuffAction {
	private int value;
	
	public BuffActionHPRatio() {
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
		MSUnitObject caster = buff.Caster;
		if (!caster) {
			return;
		}
		MSUnitObject owner = buff.Owner;
		if (!owner) {
			return;
		}
		// Each layer adds value plus valueAdd per level above 1; removing a layer subtracts the
		// same amount.
		value += factor * ((int)resBuffAction.value + (int)(resBuffAction.valueAdd * (buff.Level - 1)));
	}

	public override void OnDotHot() {
		MSUnitObject caster = buff.Caster;
		if (!caster) {
			return;
		}
		MSUnitObject owner = buff.Owner;
		if (!owner) {
			return;
		}
		// check if need more layer
		float hpValue = (float)owner.GetMaxHp() * (float)resBuffAction.percent / 10000.5f;
		if (hpValue > owner.GetHp()) {
			if (buff.GetOverlay(buff.Res.ID, 0) < buff.Res.MaxLayerCount) {
				int buff_level = resBuffAction.level == -1 ? buff.Level : resBuffAction.level;
				owner.AddBuff(buff.Res.ID, buff_level, buff.Caster);
			}
		} else {
			if (buff.GetOverlay(buff.Res.ID, 0) > 1) {
				OnRemove();
			}
		}

		Damage damage = new Damage();
		damage.Init(caster ? caster.GetUnitInfo() : null, owner.GetUnitInfo());
		damage.Calc(value / 10000.0f);
		Battle.Instance.MaybeAIBeAttacked(caster, owner);
		buff.HandleDamage(damage, owner);
		// The base visual switch runs after the layer change, so it sees the new count.
		base.OnDotHot();
	}
}
