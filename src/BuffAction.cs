/*
 * Base class for one effect row of a buff: Init binds it to its Buff, its table row and its
 * position in the buff's action list. The hooks default to doing nothing, and OnDotHot only swaps
 * the visual between the interval and overlay effects.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuffAction {
	public const int kFactorAdd = 1;
	public const int kFactorRemove = -1;

	/// <summary>
	/// Position of the row in the buff's table, used as this action's overlay index.
	/// </summary>
	protected int index;
	public ResBuffAction resBuffAction;
	protected Buff buff;
	private double addValue;		//当前已增加
	private int addPercent;			// 加成
	
	public BuffAction() {
	}
	
	public BuffActionID ID { get { return resBuffAction.ID; } }
	/// <summary>
	/// 配制
	/// </summary>
	public virtual bool Init(int index, Buff buff, ResBuffAction resBuffAction) {
		this.index = index;
		this.buff = buff;
		this.resBuffAction = resBuffAction;
		return true;
	}

	public virtual void OnAdd() {}

	public virtual void OnRemove() {}

	/// <summary>
	/// With more than one layer on index 0 the interval effect is removed and the overlay effect
	/// shown, otherwise the reverse; an effect already in BuffEffectList is reactivated and
	/// restarted rather than spawned again.
	/// </summary>
	public virtual void OnDotHot() {
		int overlayCount = buff.GetOverlay(buff.ID, 0);
		if (overlayCount > 1) {
			GameObject obj;
			buff.BuffEffectList.TryGetValue(resBuffAction.resBuff.IntervalEffect, out obj);
			buff.Owner.RemoveEffect(obj);
			buff.BuffEffectList.Remove(resBuffAction.resBuff.IntervalEffect);
			
			if (!buff.BuffEffectList.ContainsKey(resBuffAction.resBuff.OverlayEffect)) {
				buff.BuffEffectList.Add(resBuffAction.resBuff.OverlayEffect, buff.Owner.AddEffect(resBuffAction.resBuff.OverlayEffect));
			} else {
				obj = buff.BuffEffectList[resBuffAction.resBuff.OverlayEffect];
				if (obj != null) {
					obj.SetActive(true);
					ParticlePlayer player = obj.GetComponent<ParticlePlayer>();
					if (player) {
						player.Stop();
						player.Play();
					}
				}
			}
		} else {
			GameObject obj;
			buff.BuffEffectList.TryGetValue(resBuffAction.resBuff.OverlayEffect, out obj);
			buff.Owner.RemoveEffect(obj);
			buff.BuffEffectList.Remove(resBuffAction.resBuff.OverlayEffect);
			
			if (!buff.BuffEffectList.ContainsKey(resBuffAction.resBuff.IntervalEffect)) {
				buff.BuffEffectList.Add(resBuffAction.resBuff.IntervalEffect, buff.Owner.AddEffect(resBuffAction.resBuff.IntervalEffect));
			} else {
				obj = buff.BuffEffectList[resBuffAction.resBuff.IntervalEffect];
				if (obj != null) {
					obj.SetActive(true);
					ParticlePlayer player = obj.GetComponent<ParticlePlayer>();
					if (player) {
						player.Stop();
						player.Play();
					}
				}
			}
		}
	}

	// return true, effect running
	public virtual bool OnBeforeDamage(Damage damage) { return false; }
	/// <summary>
	/// Returning false lets Buff go on asking the later actions.
	/// </summary>
	public virtual bool OnAfterDamaged(Damage damage) { return false; }
	public virtual bool OnBeforeDamageTarget(Damage damage) { return false; }
	public virtual bool OnAfterDamageTarget(Damage damage) { return false; }
	public virtual bool OnCastSkill(Skill skill) { return false; }
}
