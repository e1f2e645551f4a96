using UnityEngine;

public class BuffActionHP : BuffAction {
	private int value;
	
	public BuffActionHP() {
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
		// The amount adds up over stacks and, since this runs on removal too, it shrinks on a remove
		// by the same amount.
		value += factor * ((int)resBuffAction.value + (int)(resBuffAction.valueAdd * (buff.Level - 1)));
	}

	public override void OnDotHot() {
		base.OnDotHot();
		MSUnitObject caster = buff.Caster;
		if (!caster) {
			return;
		}
		MSUnitObject owner = buff.Owner;
		if (!owner) {
			return;
		}
		Damage damage = new Damage();
		damage.Init(caster ? caster.GetUnitInfo() : null, owner.GetUnitInfo());
		// The accumulated value is in ten-thousandths; 5000 yields a Calc input of 0.5.
		damage.Calc(value / 10000.0f);
		Battle.Instance.MaybeAIBeAttacked(caster, owner);
		buff.HandleDamage(damage, owner);
	}
}
