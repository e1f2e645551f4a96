/*
 * Runs one timed status effect on a unit: Init loads its table row, builds one BuffAction per
 * supported row action and registers itself on the owner, replacing any buff with the same ID.
 * Start applies the actions once per recorded layer. OnTimer then runs interval ticks, halo
 * spreading and the expiry check, in that order, and does nothing until Start has set IsRunning.
 * Actions report back through a shared overlay table of layer counts and through BuffEffectList,
 * which holds the spawned effect objects. Release undoes the actions, fires the callbacks, drops
 * the effects and detaches the owner.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

// BuffID BuffActionID BuffActionParserID

public abstract class Buff {
	private const int kBuffInterval = 1000;	// 1 second
	public const int kMaxBuffCount = 50;
	private ResBuff res;
	private SkillAction skillAction;
	private MSUnitObject owner;
	private MSUnitObject caster;
	private int level = 1;	// buff level

	// for buff interval
	private long elapse;	// no over kBuffInterval
	private long elapsedTimestamp;

	// for buff effect action
	private List<BuffAction> actions;
	/// <summary>
	/// Set in InitActions when at least one action was created and the level's interval is
	/// positive; it gates interval ticks and the tick-count part of the release check.
	/// </summary>
	private bool isDotHot;
	/// <summary>
	/// Number of interval ticks required before CheckRelease may end the buff, computed in Start;
	/// it stays 0 for non-interval buffs, so only elapsed time matters for them.
	/// </summary>
	private int countDotHotNeed;
	private int countDotHot;
	
	// buffID, index, overlay_count
	private Dictionary<int, Dictionary<int, int>> buffOverlays = new Dictionary<int, Dictionary<int, int>>();

	// for buff control
	private bool isRunning;
	/// <summary>
	/// Becomes true only after InitActions has filled the action list; OnDotHot and OnHalo do
	/// nothing before that.
	/// </summary>
	private bool isEffectReady;
	/// <summary>
	/// Spawned effect objects keyed by effect ID; the target, interval and overlay effects each use
	/// one key and are reactivated rather than spawned again.
	/// </summary>
	private Dictionary<int, GameObject> buffEffectList = new Dictionary<int, GameObject>();
	public delegate Err ReleaseCallback(Buff buff);
	/// <summary>
	/// Invoked from Release on full removal, before the owner is cleared.
	/// </summary>
	public ReleaseCallback releaseCallback;
	public Dictionary<int, GameObject> BuffEffectList { get { return buffEffectList; } }
	
	// for timer
	private float waitDuration;
	/// <summary>
	/// Time.time at which the current interval wait began; TimePause moves it forward by the paused
	/// span.
	/// </summary>
	private float startTimestamp;
	private float pauseTimestamp;

	protected Buff() { }
	
	public int ID { get { return res.ID; } }
	public ResBuff Res { get { return res; } }
	public int Level { get { return level; } set { level = value; } }
	public bool IsRunning { get { return isRunning; } set { isRunning = value; } }
	public SkillAction SkillAction { get { return skillAction; } }
	
	// -------------------------
	public bool Init(int buffID, int level, MSUnitObject owner, MSUnitObject caster, SkillAction skillAction = null) {
		// An unknown ID leaves the buff unregistered and the caller gets false.
		res = BuffTable.Get(buffID);
		if (res == null) {
			return false;
		}
		this.level = level;
		this.owner = owner;
		this.caster = caster;
		this.skillAction = skillAction;

		InitActions();
		// Passing true makes a replaced buff with the same ID undo its actions' effects before it
		// is unregistered.
		AddToOwner(true); // this will auto removed when the skill time end

		return true;
	}
	
	public bool InitActions() {
		actions = new List<BuffAction>();
		ResBuffAction resBuffAction = null;
		BuffAction action = null;
		// The row index is passed as the action's index, so a skipped row leaves a gap and later
		// actions keep their table positions as overlay keys.
		for (int i = 0; i < res.actions.Count; i ++) {
			resBuffAction = res.actions[i];
			action = CreateAction(i, resBuffAction);
			if (action == null) {
				continue;
			}
			// The flag depends on the level's interval, not on the kind of action created.
			if (GetBaseInterval() > 0) {
				isDotHot = true;
			}
			actions.Add(action);
		}

		isEffectReady = true;

		return true;
	}

	private Buff Bind(ReleaseCallback releaseCallback) {
		this.releaseCallback = releaseCallback;
		return this;
	}

	public BuffAction CreateAction(int index, ResBuffAction resBuffAction) {
			BuffAction action = null;
			// Tint, Event and any unlisted ID yield null, which InitActions skips.
			switch (resBuffAction.ID) {
					case BuffActionID.Attr:
					action = new BuffActionAttr();
					break;
					case BuffActionID.HP:
					action = new BuffActionHP();
					break;
					case BuffActionID.HPRatio:
					action = new BuffActionHPRatio();
					break;
					case BuffActionID.Shield:
					action = new BuffActionShield();
					break;
					case BuffActionID.BeHitToAddBuff:
					action = new BuffActionBeHitToAddBuff();
					break;
					case BuffActionID.MainSkill:
					action = new BuffActionChangeMainSkill();
					break;
					case BuffActionID.AssistSkill:
					action = new BuffActionChangeAssistSkill();
					break;
					case BuffActionID.CallAssistant:
					action = new BuffActionCallAssistant();
					break;
					case BuffActionID.DropItem:
					action = new BuffActionDropItem();
					break;
					case BuffActionID.IgnoreHit:
					action = new BuffActionIgnoreHit();
					break;
					case BuffActionID.CastSkill:
					action = new BuffActionCastSkillAddBuff();
					break;
					case BuffActionID.CastSkillByNum:
					action = new BuffActionCasstSkillByBulletCount();
					break;
					case BuffActionID.Tint:
					case BuffActionID.Event:
					default:
					return null;
			}
			action.Init(index, this, resBuffAction);
			return action;
	}

	public MSUnitObject Owner { get { return owner; } }

	public MSUnitObject Caster { get { return caster; } }

	public void Start() {
		// A second Start while running skips OnAdd, so actions are not applied twice.
		if (!IsRunning) {
			// OnTimer measures elapse from this timestamp; Reset moves it too.
			elapsedTimestamp = MSUtil.GetTimestamp();
			OnAdd();
			if (isDotHot) { // action is interval range
				int duration = (int)GetBaseDuration();
				// A zero duration is replaced so the tick count stays a large finite number, e.g.
				// 100000000 / 1000 = 100000 ticks; the interval is positive here because isDotHot
				// requires it.
				duration = duration == 0 ? 100000000 : duration; // 如果不判断,会引擎runtime error
				countDotHotNeed = (int)(duration / GetBaseInterval());
				
				// Intervals are in milliseconds and the timer in seconds, so 500 becomes a 0.5
				// second wait before the first tick.
				SetStartTime(GetBaseInterval() / 1000f);
			}
		}
		IsRunning = true;
	}

	public void Stop() {
		IsRunning = false;
	}

	public void ClearOwner() {
		owner = null;
		caster = null;
	}
	
	public long GetBaseDuration() {
		if (res.durations.Length == 0) {
			return 0;
		}
		int[] durations = res.durations;
		// Level is 1-based: level 1 takes entry 0, levels past the end take the last entry and
		// levels below 1 take entry 0; e.g. durations {3000, 5000} at level 4 give 5000.
		return durations[level > durations.Length ? (durations.Length - 1) : Mathf.Max(0, level - 1)];
	}

	public long GetBaseInterval() {
		if (res.intervals.Length == 0) {
			return 0;
		}
		int[] intervals = res.intervals;
		// Same level lookup as GetBaseDuration, with negative intervals clamped to 0 so they never
		// enable interval ticks.
		return Mathf.Max(0, intervals[level > intervals.Length ? (intervals.Length - 1) : Mathf.Max(0, level - 1)]);
	}

	public int GetBaseHaloRange() {
		if (res.haloRanges.Length == 0) {
			return 0;
		}
		int[] ranges = res.haloRanges;
		return ranges[level > ranges.Length ? (ranges.Length - 1) : Mathf.Max(0, level - 1)];
	}

	#region 叠加
    /// <summary>
    /// Each overlay entry packs the current layer count in the high 16 bits and the cap in the low
    /// 16 bits, so 0x00020003 means 2 layers of at most 3; a missing entry reads as 0 layers.
    /// </summary>
    public int GetOverlay(int buffID, int index) {
		if (buffOverlays.ContainsKey(buffID) && buffOverlays[buffID].ContainsKey(index)) {
			return (buffOverlays[buffID][index] >> 16 & 0xffff);
		}
		return 0;
	}

	public bool SetOverlay(int buffID, int index, int overlay_count = 1) { // 0x 0000 0000
		if (!buffOverlays.ContainsKey(buffID)) {
			Dictionary<int, int> buffIndexOverlays = new Dictionary<int, int>();
			// A first call creates the entry with count 1 and the given cap, so overlay_count 3
			// stores 0x00010003.
			buffIndexOverlays.Add(index, 0x00010000 | overlay_count);
			buffOverlays.Add(buffID, buffIndexOverlays);
		} else {
			if (!buffOverlays[buffID].ContainsKey(index)) {
				buffOverlays[buffID].Add(index, 0x00010000 | overlay_count); // count=1, max=overlay_count
			} else {
				int count = (buffOverlays[buffID][index] >> 16 & 0xffff);
				int max = buffOverlays[buffID][index] & 0xffff;
				// At the cap nothing changes and false tells the caller to skip its effect;
				// otherwise 0x00010003 becomes 0x00020003.
				if (count >= max) {
					return false;
				}
				buffOverlays[buffID][index] = (((count + 1) << 16) | max);
			}
		}
		return true;
	}
	
	public bool UnsetOverlay(int buffID, int index) { // 0x 0000 0000
		if (buffOverlays.ContainsKey(buffID) && buffOverlays[buffID].ContainsKey(index)) {
			int count = (buffOverlays[buffID][index] >> 16 & 0xffff);
			int max = (buffOverlays[buffID][index] & 0xffff);
			// Decrementing subtracts one from the high half only; an entry whose count is 0 or
			// above its cap instead drops every index stored for that buff ID.
			if (count > 0 && count <= max) {
				buffOverlays[buffID][index] -= 0x00010000;
			} else {
				buffOverlays.Remove(buffID);
			}
			return true;
		}
		return false;
	}
	
	public bool CanOverlay(int buffID, int index) { // 0x 0000 0000
		// Buffs whose table cap is at most 1 never stack, whatever the table holds.
		if (res.MaxLayerCount <= 1) {
			return false;
		}
		if (!buffOverlays.ContainsKey(buffID)) {
			return true; // no overlay
		}
		Dictionary<int, int> indexOverlays = buffOverlays[buffID];
		if (!indexOverlays.ContainsKey(index)) {
			return true; // no overlay
		}
		int current_overlay = (indexOverlays[index] >> 16 & 0xffff);
		int max_overlay = (indexOverlays[index] & 0xffff);
		if (current_overlay >= max_overlay) {
			return false;
		}
		return true;
	}

	public bool HandleOverlay(int factor, int buffID, int index) { // 0x 0000 0000
		if (factor == BuffAction.kFactorAdd) {
			// Adding uses the table's MaxLayerCount as the cap of a new entry, removing pops one
			// layer, and both return false when nothing changed so the action skips its effect.
			if (!SetOverlay(buffID, index, res.MaxLayerCount)) {
				return false;
			}
		} else {
			if (!UnsetOverlay(buffID, index)) {
				return false;
			}
		}
		return true;
	}

	public void ClearOverlay() {
		buffOverlays.Clear();
	}
	#endregion

	public void OnAdd() {
		// Actions are applied once per layer already recorded for index 0, or once if none is
		// recorded; a halo source always applies them once.
		int count = 1;//default
		if (!IsHaloOwner()) {
			int overlay_count = GetOverlay(ID, 0);
			if (overlay_count > 0) {
				count = overlay_count;
			}
		}
			
		for (int i = 0; i < count; i ++) {
			for (int j = 0; j < actions.Count; j ++) {
				actions[j].OnAdd();
			}
		}
		// Actions run even without an owner; the unit flags, effect and HUD text need one.
		if (Owner == null) {
			return;
		}
		UpdateUnitHandleInfo();
		addTargetEffect();
		
		if (Res.IsVisible && Owner.UnitShow != null) {
			Owner.UnitShow.PlayHUDText(Res.Name, Color.blue);
		}
	}

	private void addTargetEffect() {
		if (!BuffEffectList.ContainsKey(Res.TargetEffect)) {
			// The first add spawns the target effect on the owner; later adds reactivate and
			// restart the same object.
			BuffEffectList.Add(Res.TargetEffect, Owner.AddEffect(Res.TargetEffect));
		} else {
			GameObject obj = BuffEffectList[Res.TargetEffect];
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

	public void OnDotHot() {
		// Ticks only once the current wait has passed and then re-arms the wait, so one call
		// delivers at most one tick.
		if (!OnUpdateTime()) {
			return;
		}
		if (!isDotHot) {
			return;
		}
		if (!isEffectReady) { // not ready
			return;
		}
		for (int i = 0; i < actions.Count; i ++) {
			actions[i].OnDotHot(); // dot hot
		}
		// Counts delivered ticks towards countDotHotNeed, which CheckRelease waits for.
		countDotHot++;

		SetStartTime(GetBaseInterval() / 1000f);
	}

	private bool IsHaloOwner() {
		if (Caster == null) {
			return false;
		}
		if (Owner == null) {
			return false;
		}
		// Owner and caster are matched by unit ID, so a buff the caster holds itself marks the
		// halo source.
		return Caster.ID == Owner.ID;
	}

	public void OnHalo() {
		if (!isEffectReady) { // not ready
			return;
		}
		if (GetBaseHaloRange() == 0) {
			return;
		}

		if (Caster == null) {
			return;
		}
		if (Owner == null) {
			return;
		}
		if (IsHaloOwner()) {
			// The source re-applies the buff at its own level on every call to each AOE target
			// within the halo range of its centre.
			Vector3 pos = Owner.Center.position;
			int[] ranges = {GetBaseHaloRange()};
			List<MSUnitObject> targets = Battle.Instance.GetAOETargets(Caster, res.haloTargetType, pos, ranges);
			for (int i = 0; i < targets.Count; i ++) {
				targets[i].AddBuff(ID, Level, Caster);
			}
		} else {
			// A receiver keeps the buff while the caster is alive and closer than the range;
			// otherwise it is released with its actions undone.
			int distance = MSUtil.FastDistance(Owner.transform.position, Caster.transform.position);
			if (!Caster.IsDead && distance < GetBaseHaloRange()) {
				if (Caster.GetBuff(ID) != null) {
					return;
				}
			} else {
				RemoveFromOwner(true);
			}
		}
	}

	public void Reset() {
		// Restarts the elapsed time and clears both tick counts, so the release check counts from
		// now.
		elapsedTimestamp = MSUtil.GetTimestamp();
		countDotHot = 0;
		countDotHotNeed = 0;
	}

	public void HandleDamage(Damage damage, MSUnitObject target, bool need_caster = true) {
		// Damage lands only if its hit check passes; need_caster false delivers it with no source
		// unit.
		if (damage.CheckHit()) {
			target.HandleDamage(need_caster ? Caster : null, damage);
		}
     }

    	/// <summary>
    	/// Actions are asked in list order and the first to return true ends the loop; that true is
    	/// returned, otherwise false.
    	/// </summary>
    	public bool OnBeforeDamage(Damage damage) {
    		bool isOver = false;
    		for (int i = 0; i < actions.Count; i ++) {
    			isOver = actions[i].OnBeforeDamage(damage);
    			if (isOver) {
    				break;
    			}
    		}
    		return isOver;
    	}

    	public bool OnAfterDamaged(Damage damage) {
    		bool isOver = false;
    		for (int i = 0; i < actions.Count; i ++) {
    			isOver = actions[i].OnAfterDamaged(damage);
    			if (isOver) {
    				break;
    			}
    		}
    		return isOver;
    	}

    	public bool OnBeforeDamageTarget(Damage damage) {
    		bool isOver = false;
    		for (int i = 0; i < actions.Count; i ++) {
    			isOver = actions[i].OnBeforeDamageTarget(damage);
    			if (isOver) {
    				break;
    			}
    		}
    		return isOver;
    	}

    	public bool OnAfterDamageTarget(Damage damage) {
    		bool isOver = false;
    		for (int i = 0; i < actions.Count; i ++) {
    			isOver = actions[i].OnAfterDamageTarget(damage);
    			if (isOver) {
    				break;
    			}
    		}
    		return isOver;
    	}
    
    	public bool OnCastSkill(Skill skill) {
        		bool isOver = false;
        		for (int i = 0; i < actions.Count; i ++) {
        			isOver = actions[i].OnCastSkill(skill);
        			if (isOver) {
        				break;
        			}
        		}
        		return isOver;
    	}

	#region Status Manager
	protected virtual void AddToOwner(bool needRemoveActions = false) {
		if (Owner == null) {
			return;
		}
		// An existing buff with the same ID is released first, which unregisters it, so the
		// dictionary Add below does not meet a duplicate key.
		Buff old = Owner.GetBuff(ID);
		if (old != null) {
			old.RemoveFromOwner(needRemoveActions);
		}
		Owner.Buffs.Add(ID, this);
		Owner.BuffList.Add(this);
	}
	
	protected virtual void RemoveSelf() {
		if (Owner.Buffs.ContainsKey(ID)) {
			Owner.Buffs.Remove(ID);
		}
		Owner.BuffList.Remove(this);
	}

	protected void RemoveFromOwner(bool needRemoveActions) {
		// Always a full release; needRemoveActions decides whether the actions' effects are
		// undone.
		Release(true, needRemoveActions);
	}
	
	public void RemoveAllEffect() {
		foreach (GameObject obj in BuffEffectList.Values) {
			owner.RemoveEffect(obj);
		}
	}

	public void SetAssistantsVisible(bool visible) {
		for (int i = 0; i < actions.Count; i ++) {
			if (actions[i].ID == BuffActionID.CallAssistant) {
				// For CallAssistant actions the row value holds the assistant ID.
				int assistantId = (int)actions[i].resBuffAction.value;
				SlugObject slug = owner as SlugObject;
				if (slug != null) {
					AssistantObject ao = slug.GetAssistantById(assistantId);
					// Only living assistants whose table row has IsDelete set are shown or hidden,
					// and only when the owner is a SlugObject.
					if (ao != null && !ao.IsDead && ao.Res.IsDelete) {
						ao.gameObject.SetActive(visible);
					}
				}
			}
		}
	}

	public void Release(bool needRemoveSelf = true, bool needRemoveActions = true) {
		if (Owner == null) {
			return;
		}
		// A buff no longer registered on its owner is left alone, so a repeated Release does
		// nothing.
		Buff buff = Owner.GetBuff(ID);
		if (buff == null) {
			return;
		}
		
		if (needRemoveActions) {
			// With needRemoveSelf false this undoes a single layer instead of all of them.
			OnRemoveActions(needRemoveSelf);
		}

		if (needRemoveSelf && Owner != null) {
			if (releaseCallback != null) {
				releaseCallback(this);
			}
			if (skillAction != null) {
				skillAction.Skill.OnBuffRelease(this);
			}
			Stop();
			RemoveAllEffect();
			// Only the three known keys are removed from the list; RemoveAllEffect has already
			// passed each object to the owner.
			BuffEffectList.Remove(res.TargetEffect);
			BuffEffectList.Remove(res.OverlayEffect);
			BuffEffectList.Remove(res.IntervalEffect);
			// RemoveSelf needs Owner, so the owner is cleared only afterwards; the cleared owner
			// then makes any later Release return early.
			RemoveSelf();
			ClearOwner();
		}
	}

	public void CheckRelease() {
		long duration = GetBaseDuration();
		// Interval buffs also wait for their required tick count; a buff whose duration is 0 never
		// expires here.
		if (duration > 0 && elapse >= duration && countDotHot >= countDotHotNeed) {
			Release(true, true);
		}
	}

	public void CheckExistBuff() {
		long duration = GetBaseDuration();
		// Restores the target effect while the buff still has time left.
		if (duration > 0 && elapse < duration) {
			addTargetEffect();
		}
	}
	
	public void OnRemoveActions(bool needRemoveSelf) {
		// Unit flags go back to all true, not to what other buffs on the owner set.
		UpdateUnitHandleInfo(true);
		int count = 0;
		// Full removal undoes every recorded layer of index 0; otherwise one layer is popped and
		// undone, and only if UnsetOverlay succeeded.
		if (needRemoveSelf) {
			if (buffOverlays.ContainsKey(ID) && buffOverlays[ID].ContainsKey(0)) {
				count = (buffOverlays[ID][0] >> 16 & 0xffff);
			}
		} else {
			if (UnsetOverlay(ID, 0)) {
				count = 1;
			}
		}
		for (int i = 0; i < count; i ++) {
			for (int j = 0; j < actions.Count; j ++) {
				actions[j].OnRemove();
			}
		}
	}
	#endregion

	#region Timer
	public void SetStartTime(float waitTime, bool isRandom = false, float randomWaitMin = 0.0f, float randomWaitMax = 0.0f) {
		startTimestamp = Time.time;
		if (isRandom) {
			// A random wait picks a value between randomWaitMin and randomWaitMax instead of
			// waitTime.
			waitDuration = UnityEngine.Random.Range(randomWaitMin, randomWaitMax);
		} else {
			waitDuration = waitTime;
		}
	}
	
	public void TimePause(bool isPause) {
		if (isPause) {
			pauseTimestamp = Time.time;
		} else {
			// Resuming shifts the start by the paused span, e.g. paused at 12 and resumed at 15
			// moves a start of 10 to 13.
			startTimestamp += Time.time - pauseTimestamp;
		}	
	}
	
	public bool OnUpdateTime() {
		// Strictly later: with start 10 and wait 0.5 this turns true once Time.time exceeds 10.5.
		if (startTimestamp + waitDuration < Time.time) {
			return true;
		} else {
			return false;
		}
	}

	public void OnTimer() {	// from 0 to kMaxBuffElapse
		if (!IsRunning) {
			return;
		}
		long timestamp = MSUtil.GetTimestamp();
		// Clamped at 0 so a timestamp earlier than the start cannot give a negative elapse.
		elapse = MSUtil.Max(0L, timestamp - elapsedTimestamp);
		// Ticks and halo run before the expiry check, so a final tick still lands in the call that
		// releases the buff.
		OnDotHot();
		OnHalo();
		CheckRelease();
	}
	#endregion

	void UpdateUnitHandleInfo(bool isReset = false) {
		if (isReset) {
			Owner.IsCanMove = true;
			Owner.IsCanJump = true;
			Owner.IsCanTurn = true;
			Owner.IsCanAttack = true;
			Owner.IsCanSkill = true;
		} else {
			// Each flag is copied from the table row, overwriting whatever an earlier buff set.
			Owner.IsCanMove = Res.IsCanMove;
			Owner.IsCanJump = Res.IsCanJump;
			Owner.IsCanTurn = Res.IsCanTurn;
			Owner.IsCanAttack = Res.IsCanAttack;
			Owner.IsCanSkill = Res.IsCanSkill;
		}
	}
}
