/*
 * Turns one incoming hit into HP loss, a death or a damaged state for one unit, along with a
 * floating number and a short head tilt. Hit is the entry point: after the mission-end,
 * defence-buff, shield and ActionMicrowave checks it calls DoDamage. DoDamage runs the raw damage
 * through defence, computeDamage, reduction, critical, debuff bonus and passive buffs, rounds the
 * result up and subtracts it from the owner's HP. Hit then chooses Die or Damaged from the HP left
 * and shows the result through PlayDamageFont and PlayHitState. SetHeadup starts a timed bone
 * rotation, which LateUpdate drives through UpdateBone each frame; isDamageRotate is the flag they
 * share.
 */
using UnityEngine;
using Spine.Unity;
using Spine;
using Holoville.HOTween;
using System;

public class ActionDamage: ActionComponent<IGBaseicState>
{
    /// <summary>
    /// Raised at the end of every DoDamage call with the rounded damage, the HP left after it and
    /// the owner cast to MSGameObjectData.
    /// </summary>
    public event System.Action<int, int, MSGameObjectData> OnDamageEvent;
    //角色类型
    public enum MSObjectType
    {
        /// <summary>
        /// The enemy BossType, the slug SlugType and Hit's objectType argument are all cast
        /// straight to this enum, so their numbers must match these values.
        /// </summary>
        None = 0,
        AttackType = 1,
        DefenseType = 2,
        SupportType = 3,
        MultiType = 4,
    };
    /// <summary>
    /// Kept across hits, and only set when the owner's data is MSEnemyData or MSSlugData, so other
    /// units keep whatever value it already held.
    /// </summary>
    protected ActionDamage.MSObjectType ownerType;
    /// <summary>
    /// Set from Hit's objectType on each ordinary damage hit.
    /// </summary>
    protected ActionDamage.MSObjectType attackerType;

    /// <summary>
    /// _damageState is looked up once; if there is no _msGameObject it stays null and SetHeadup
    /// never starts a tilt.
    /// </summary>
    protected override void Awake()
    {
		base.Awake();

        if (_msGameObject != null)
        {
            _damageState = _msGameObject.GetComponent<DamagedState>();
        }
    }

    /// <summary>
    /// damage is the attacker's raw value before defence; the later parameters are passed through
    /// unchanged to DoDamage. A call with damage 0 and debuffStatus 0 does nothing past the
    /// hard-enemy broadcast.
    /// </summary>
    public virtual void Hit(Transform fromTrans, IGBaseicState sourceObject, 
            EWeaponAttackTypes weaponType, string weaponDieSkeleton, 
            string weaponDieAni, string weaponDieEffect, 
        int damage, int objectType, int attackerLevel, float fireRate = 1.0f, 
            int weaponDamageCorrect = 100, int skillPower = 0,
        int reducePercent = 0, int critical = 0, float criticalDamagePercent = 0,
        int minDamagePercent = 100, int maxDamagePercent = 100,
        int debuffStatus = 0)
    {
        //胜利了
        if (null != MissionManager._instance && MissionManager._instance.IsMissionEnd())
        {
            // Once the mission has ended, hits cause no damage, no state change and no number.
            return;
        }

        // This Lua broadcast happens before any other check, so it also reports hits that are
        // later blocked or absorbed.
        if(null != CharacterManager.Instance && CharacterManager.Instance.IsHardEnemy (_msGameObject))
        {
            LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", new object[] { "DemageHitOnEnemy", _msGameObject });
        }

        //是否是打金
        bool goldbox = false;
        #region
        // Neither damage nor a debuff means the whole block is skipped: no state change and no
        // number.
        if (damage > 0 || debuffStatus != 0)
        {
            // DefenceBuff 1 drops the hit entirely, debuffs included.
            if (_actionOwner.Owner != null && _actionOwner.Owner.GameObjectData.DefenceBuff == 1)
            {
                return;
            }

            // While a damage block is active the raw damage, before defence, is sent to this unit's
            // shield through the "DamageBlockHp" message and the unit itself takes nothing.
            if (_actionOwner.Owner != null && _actionOwner.Owner.GameObjectData.IsDamageBlock)
            {
                GMessenger<float, IGBaseicState>.Broadcast("DamageBlockHp", damage, _actionOwner);
                return;
            }

            //吸能
            if (_actionOwner.Owner.GameObjectData.DefenceBuff == 2 || _actionOwner.Owner.GameObjectData.DefenceBuff == 3)
            {
                ActionMicrowave amv = GetComponent<ActionMicrowave>();
                // A DefencePercent of about 1 absorbs the whole hit, so only the heal effect
                // plays. Below that, the hit goes on with the full raw damage.
                if (amv.DefencePercent >= 0.9999f)
                {
                    _actionOwner.Owner.GameObjectData.ForceHpUp = (int) (damage * amv.HpUpPercent);
                    amv.ShowHealEffect();
                    return;
                }
                _actionOwner.Owner.GameObjectData.ForceHpUp = (int)(damage * amv.HpUpPercent);
            }
            else if (debuffStatus != 0)
            {
                // A debuff on a unit that is not immune is sent out as the AliveDebuff message in
                // place of damage. An immune unit falls through with a hurt value of 0 and shows
                // the immune text.
                if (!_actionOwner.Owner.GameObjectData.Immune)
                {
                    GMessenger<int>.Broadcast ("AliveDebuff", debuffStatus);
                    return;
                }
            }
            else
            {
                // This branch is for an ordinary damage hit with no defence buff and no debuff.
                MSGameObjectData gameObjectData = _msGameObject.GameObjectData;
                if (null != gameObjectData)
                {
                    if (gameObjectData is MSEnemyData)
                    {
                        ownerType = (ActionDamage.MSObjectType)((MSEnemyData)gameObjectData).Info.BossType;
                    }
                    else if (gameObjectData is MSSlugData)
                    {
                        ownerType = (ActionDamage.MSObjectType)((MSSlugData)gameObjectData).Info.SlugType;
                    }
                }

                attackerType = (ActionDamage.MSObjectType)objectType;

                //必杀伤害
                float addDamage = 1.0f;
                // OppositeDamage resets addDamage to 1.0 and lowers it to 0.8 for the four
                // attacker and defender pairings it lists.
                OppositeDamage(attackerType, ownerType, ref addDamage);
            }

            // Stays Normal unless DoDamage marks the hit Critical.
            HitState hitState = HitState.Normal;

            int hurtValue = 0;
            // An immune unit skips DoDamage, so its HP is unchanged and hurtValue stays 0.
            if (!_actionOwner.Owner.GameObjectData.Immune)
            {
                hurtValue = DoDamage(weaponType, sourceObject, damage, ref hitState, criticalDamagePercent, attackerLevel, 
                    fireRate, weaponDamageCorrect, minDamagePercent, maxDamagePercent, skillPower, reducePercent, critical);

                // The attacker's bonus is placed on this unit after the damage is applied, so
                // through CurAddDamagePercent in DoDamage it raises later hits, not this one.
                if (null != sourceObject && null != sourceObject.Owner.GameObjectData)
                {
                    //玩家受到伤害时去改变自身下一次受击数值
                    ActionDebuff _actionDebuff = GComponentUtil.GetComponentInMSComponentObject<ActionDebuff>(transform);

                    if (_actionDebuff != null && sourceObject.Owner.GameObjectData.DebufDamageBonusData != null
                    && sourceObject.Owner.GameObjectData.DebufDamageBonusData.IsOpen)
                        _actionDebuff.DebuffDamageBonus (sourceObject, sourceObject.Owner.GameObjectData.DebufDamageBonusData.AddDamagePercent, sourceObject.Owner.GameObjectData.DebufDamageBonusData.MaxAddDamagePercent, sourceObject.Owner.GameObjectData.DebufDamageBonusData.Time, sourceObject.Owner.GameObjectData.DebufDamageBonusData.EffectName,sourceObject.Owner.GameObjectData.DebufDamageBonusData.Percent);
                }

                if (null != sourceObject && _actionOwner.Owner != null && _actionOwner.Owner.GameObjectData.ActionPassiveBuff != null && _actionOwner.Owner.GameObjectData.ActionPassiveBuff.getDebuffFrost().IsOpen)//是否有冰冻流，如果有就给对方上冰冻debuff
                {
                    // Frost is put on the attacker, so it is skipped when there is no
                    // source object.
                    ActionDebuff adeb = GComponentUtil.GetComponentInMSComponentObject<ActionDebuff>(sourceObject.Owner.transform);

                    if (adeb != null)
                        adeb.DebuffFrost(_actionOwner.Owner.GameObjectData.ActionPassiveBuff.getDebuffFrost().maxFrostNum, 
                            _actionOwner.Owner.GameObjectData.ActionPassiveBuff.getDebuffFrost().damage, 
                            _actionOwner.Owner.GameObjectData.ActionPassiveBuff.getDebuffFrost().time);
                }
            }

            // This runs after every path that reaches it, including the immune one, so the result
            // depends only on the HP left.
            if (_actionOwner.HP < 1)
            {
                // The weapon's die skeleton, animation and effect are handed to EnemyDieState
                // before the forced Die; units without that component still die.
                EnemyDieState state = _msGameObject.GetComponent<EnemyDieState>();
                if (null != state)
                {
                    state.WeaponType = weaponType;
                    state.WeaponDieEffect = weaponDieEffect;
                    state.WeaponDieSkeleton = weaponDieSkeleton;
                    state.WeaponDieAni = weaponDieAni;
				    state.AttackTransform = fromTrans;
                }

                // The commander is cleared before the forced Die action.
                _msGameObject.ClearCommander();
                _msGameObject.DoForceAction(StateType.Die, null);
            }
            else
            {
                _msGameObject.DoAction(StateType.Damaged, null);
            }

            //开宝箱的时候宝箱里都得是金币.绕过服务器的逻辑当场改数据
            if (_actionOwner is MSObjectData)
            {
                MSObjectInfo objInfo = (_actionOwner as MSObjectData).Info;
                if (null != objInfo && objInfo.Compensation != 0)
                {
                    int _goldBox = GameDataManager.GetInstance.GoldBoxReward;
                    if (-1 != _goldBox)
                    {
                        goldbox = true;
                        hurtValue = _goldBox;
                    }
                }
            }

            // isSkillDemage was set by this hit's DoDamage call; on an immune hit it keeps its
            // earlier value.
            PlayDamageFont(hurtValue, goldbox, _actionOwner.Owner.GameObjectData.Immune, hitState,isSkillDemage);
            PlayHitState(hitState);
            SetHeadup();
        }
        #endregion
    }

    /// <summary>
    /// GameStatus.GetDamage first applies the min and max damage percents. A non-zero skillPower
    /// then replaces fireRate and weaponDamageCorrect: 41 with skillPower 150 gives 61.5, and the
    /// int cast makes it 61. With skillPower 0, fireRate 1.5 and correct 100 turn 40 into 60.
    /// </summary>
    protected virtual float computeDamage(float damage, float fireRate,  int weaponDamageCorrect, int minDamagePercent, int maxDamagePercent, int skillPower) 
    {
        damage = GUnitySingleton<GameStatus>.instance.GetDamage(damage, minDamagePercent, maxDamagePercent); 
        if ( 0 != skillPower )
        {
            damage = (int)(damage * skillPower / 100.0f);
        }
        else
        {
            damage = (int)(damage * fireRate * weaponDamageCorrect / 100.0f);
        }
        
        return damage;
    }

    /// <summary>
    /// Returns the rounded HP lost, after it has already been subtracted from _actionOwner.HP. The
    /// steps run in order: defence, computeDamage, reduce percent, critical, debuff bonus, this
    /// unit's passive buff, rebel mode and then rounding up.
    /// </summary>
    protected virtual int DoDamage(EWeaponAttackTypes _attackTypes, IGBaseicState _sourceObject, int damage, 
        ref HitState hitState, float criticalDamagePercent, int attackerLevel, float fireRate, 
        int weaponDamageCorrect, int minDamagePercent, int maxDamagePercent, int skillPower = 0,
    /*减伤、暴*/int reducePercent = 0, int critical = 0) 
    {
        // Recorded so that Hit can colour the number for skill damage.
        isSkillDemage = skillPower > 0;
        //物攻=敌人攻击力-自己防御
        //真实伤害=物攻+自己法防
        GameStatus status = GUnitySingleton<GameStatus>.instance;
        float doDamage = 0;
        int criticalValue = 0;

        //和防御的计算公式 源0902206
        int levelCorrectDefence = _actionOwner.Level * status.AttackParm1 + status.AttackParm2;//自身等级影响的一部分固定防御
        // The share kept is levelCorrectDefence / (Defence + levelCorrectDefence): Defence 0 keeps
        // all the damage, and Defence equal to levelCorrectDefence halves it.
        doDamage = damage / (float)(_actionOwner.Defence + levelCorrectDefence) * levelCorrectDefence;
        doDamage = computeDamage(doDamage, fireRate, weaponDamageCorrect, minDamagePercent, maxDamagePercent, skillPower);

        //减伤百分比
        if (null != _actionOwner.Owner.GameObjectData)
        {
            // ReducePercent 20 keeps 80 percent of the damage.
            doDamage *= 1.0f - _actionOwner.Owner.GameObjectData.ReducePercent / 100.0f;
        }
        
        criticalDamagePercent = 0;
        //暴击
        if (status.IsNewCriticalAttack(critical, attackerLevel, 0))
        {
            // criticalValue is 0 here, so a critical hit doubles the damage.
            doDamage *= (2 + criticalValue);

            hitState = HitState.Critical;
        }
            
        
        // The bonus comes from this unit's own ActionDebuff, keyed by the attacker: 100 damage
        // with a 0.25 bonus adds 25, cut to a whole number.
        ActionDebuff actionDebuff = GComponentUtil.GetComponentInMSComponentObject<ActionDebuff>(_msGameObject.transform);
        if (null != actionDebuff)
        {
            doDamage += (int)(doDamage*actionDebuff.CurAddDamagePercent (_sourceObject));
        }

        // spe is the attacker's passive buff and speSelf is this unit's own.
        ActionPassiveBuff spe = null;
        if (_sourceObject!=null && _sourceObject.Owner!=null && _sourceObject.Owner.GameObjectData) {
            spe = _sourceObject.Owner.GameObjectData.ActionPassiveBuff;
        }

        ActionPassiveBuff speSelf = null;
        if (_msGameObject.GameObjectData) {
            speSelf = _msGameObject.GameObjectData.ActionPassiveBuff;
        }

        if (speSelf) {
            // The value added may be negative, for example a damage break, so the total is clamped
            // at 0.
            doDamage += speSelf.GetPassiveDamageBreaksValue (_actionOwner.MaxHP,_actionOwner.HP,(int)doDamage);
            if (doDamage < 0) {
                doDamage = 0;
            }
        }

		//双倍乐逼军团模式
		if (InstanceManager.GetInstance.GameState == GameStateType.GameCrusadeRebel && _actionOwner.Owner.tag == "Enemy") 
		{
			doDamage = CalculateCrusadeRebelHarm (_sourceObject, doDamage);
		}

        // Rounding up means any fraction costs a whole HP: 12.1 becomes 13, while 0 stays 0.
        int desHP = (int)Mathf.Ceil(doDamage);

        // Hero and slug data get no hit or injury notices.
        if (null != _msGameObject.GameObjectData && 
            !(_msGameObject.GameObjectData is MSHeroData) && 
            !(_msGameObject.GameObjectData is MSSlugData))
        {
            _msGameObject.GameObjectData.NoticeOnBeHitEnter();
            _msGameObject.GameObjectData.NoticeOnInjuredEnter(desHP);
        }

        // HP may go below zero; Hit treats anything under 1 as dead.
        _actionOwner.HP -= desHP;

        //更新pvp模式状态栏血量
        if (InstanceManager.GetInstance.GameState == GameStateType.GamePVP)
		{
			// The PVP bar gets HP as a ratio of MaxHP, along with the owner's ID and tag.
			LuaScriptMgr.Instance.CallLuaFunction("UIPopupPVPBattle.UpdateHP", new object[]{_actionOwner.Owner.ID, (float)_actionOwner.HP/(float)_actionOwner.MaxHP, _actionOwner.Owner.tag});
		}
		else if (InstanceManager.GetInstance.GameState == GameStateType.GameCrusadeRebel)
		{	
			// The Lua game-play object is looked up once by name and cached for later hits.
			if (gamePlayLuaObj == null) {
				GameObject go = GameObject.Find ("LuaGamePlay");
				gamePlayLuaObj = go.GetComponent<LuaGameObject> ().LuaObject;
			}
			//双倍乐逼军团模式更新血量
			Util.CallMethod ("ClassTypeManager", "Invoke", new object[]{ gamePlayLuaObj, "OnEnemyDamaged", _actionOwner.Owner.ID, desHP, _actionOwner.Owner.tag});
		}

        //给自己加免伤
        if (spe)
        {
            // When this hit drops the unit below 1 HP, the attacker's passive buff gets its
            // blood-frenzy charge from this unit.
            if (_actionOwner.HP < 1)
            {
                spe.PassiveBloodFrenzyChage(_msGameObject);
            }
            // The attacker's armour passive is fed the attack type and the final rounded damage.
            spe.HighEnergyArmorCalculate(_attackTypes,desHP);
        }

        if (null != OnDamageEvent)
        {
            OnDamageEvent(desHP, _actionOwner.HP, (MSGameObjectData)(object)_actionOwner);
        }

        // Hit shows this value, unless the gold-box rule replaces it.
        return desHP;
    }

	//双倍乐逼军团模式计算伤害
	private float CalculateCrusadeRebelHarm(IGBaseicState _sourceObject, float doDamage)
	{
		float harm = doDamage;
		// Tags other than Hero and Slug keep break level 0.
		int breakLevel = 0;
		if (_sourceObject.Owner.tag == "Hero") {
			
			MSHeroData heroData = _sourceObject.Owner.GameObjectData as MSHeroData;
			breakLevel = heroData.HeroInfo.breakLevel;
			
		} else if (_sourceObject.Owner.tag == "Slug") {
			
			MSSlugData slugData = _sourceObject.Owner.GameObjectData as MSSlugData;
			breakLevel = slugData.SlugInfo.breakLevel;
			
		}
		
		// Both factors are read from Lua constants and parsed on every call.
		LuaInterface.LuaTable breakLevelArgTable = LuaScriptMgr.Instance.CallLuaFunction ("GameConstants.GetInfoByName", new object[ ]{ "rebel_breakLevel_arg" })[ 0 ] as LuaInterface.LuaTable;
		float breakLevelArg = float.Parse (breakLevelArgTable ["value"].ToString ());
		
		LuaInterface.LuaTable suddenAttackArgTable = LuaScriptMgr.Instance.CallLuaFunction ("GameConstants.GetInfoByName", new object[ ]{ "rebel_suddenAttackHarm_arg" })[ 0 ] as LuaInterface.LuaTable;
		float suddenAttackArg = float.Parse (suddenAttackArgTable ["value"].ToString ());
		
		int battleType = 0;
		object[] array = Util.CallMethod ("CrusadeRebelsInfoManager", "GetCrusadeRebelBattleType", new object[]{ });
		// The battle type is asked of Lua on each hit.
		battleType = int.Parse(array[0].ToString());
		
		// Battle type 2, and any unlisted value, leaves the damage as it is. For example, break
		// level 2 with arg 1.5 triples the damage from behind to 4.5 times.
		switch (battleType) {
			
		case 0://从背后伤害
			
			// The +1 means break level 0 still applies breakLevelArg once.
			harm = doDamage * (breakLevel + 1) * breakLevelArg;
			break;
			
		case 1://被突袭
			// A sudden attack also multiplies by suddenAttackArg: with break level 0, arg 1.5 and
			// sudden arg 2, the damage is multiplied by 3.
			harm = doDamage * (breakLevel + 1) * breakLevelArg * suddenAttackArg;
			break;
			
		case 2://正面伤害
			break;
		}
		
		return harm;
	}

    /// <summary>
    /// Damage on heroes and slugs is shown with a leading minus. Enemy, Boss and Object tags take
    /// the first branch whatever goldbox and immune say; other tags are checked for gold box, then
    /// immune, then critical.
    /// </summary>
    protected void PlayDamageFont(object _damage, bool goldbox = false, bool immune = false, HitState hitState = HitState.Normal, bool isSkill = false)
    {
        // This turns _damage into a string, so the later format calls receive the signed text.
        if (_msGameObject.CompareTag("Hero") || _msGameObject.CompareTag("Slug"))
        {
            _damage = string.Format("-{0}", _damage); 
        }

        // No number is shown if ComponentsObject has no PlayNumberFont.
        PlayNumberFont pnf = _msGameObject.ComponentsObject.GetComponent<PlayNumberFont>();
        if (null != pnf)
        {

			if (_msGameObject.CompareTag ("Enemy") || _msGameObject.CompareTag ("Boss") || _msGameObject.CompareTag ("Object")) {
				//非玩家出声以黄色进行显示,技能特写
				if (isSkill) {
					
					pnf.Play (_damage, Color.yellow, false, 0.5f, 20);
				} else {
					
					pnf.Play (_damage, Color.white, false, 0.5f, 20);
				}

				//暴击
				if (hitState == HitState.Critical) {
					// A critical hit on these tags plays a second, larger red number, formatted
					// from a string fetched from Lua by id, on top of the first.
					pnf.Play (string.Format(LuaScriptMgr.Instance.CallLuaFunction("GameDataManager.GetStringDBInfo", new object[]{94273})[0] as string, _damage), Color.red, false, 0.5f, 24);
				}
            }
            else if (goldbox)
            {
                //打金
                pnf.Play(_damage, Color.yellow, false, 0.5f, 20);

            }
            else if (!immune)
            {
                //暴击
                if (hitState == HitState.Critical)
                {
                    pnf.Play(string.Format(LuaScriptMgr.Instance.CallLuaFunction("GameDataManager.GetStringDBInfo", new object[]{94273})[0] as string, _damage), Color.red, false, 0.5f, 24);
                }
                else
                {
                    pnf.Play(_damage, Color.red, false, 0.5f, 20);
                }

            }
            else
            {
                // Only non-enemy immune units show the fixed Immune text.
                pnf.Play("Immune", Color.red, false, 0.5f, 20);
            }
        }
    }

    protected void PlayHitState(HitState _hitState)
    {
        // A normal hit plays no hit-state effect.
        if (HitState.Normal == _hitState)
        {
            return;
        }

        PlayHitState phs = _msGameObject.ComponentsObject.GetComponent<PlayHitState>();
        if (null != phs)
        {
            // The hit-state effect lasts as long as the head tilt.
            phs.Play(_hitState, HeadupTime);
        }
    }

    protected void SetHeadup()
    {
        // A hit during a running tilt does not restart it.
        if (null != _damageState && _damageState.HeadupBone != null && !isDamageRotate)
        {
            _headupDuration.Start(HeadupTime);
            isDamageRotate = true;
            // Animation is turned off for the bone so it does not overwrite the manual rotation
            // that UpdateBone sets.
            _damageState.HeadupBone.ApplyAnimation = false;
        }
    }

    private void LateUpdate()
    {
        // Running in LateUpdate puts the rotation after the frame's animation update.
        if (isDamageRotate)
        {
            UpdateBone();
        }
    }

    private void UpdateBone()
    {
        // Past 0.9999 the tilt ends: animation control returns and the saved rotation is put back.
        if (_headupDuration.FactorAuto > 0.9999f)
        {
            isDamageRotate = false;
            _damageState.HeadupBone.ApplyAnimation = true;
            _damageState.HeadupBone.Rotation  = _damageState.OriginalHeadupRotation;
        }
        else
        {
            // The tilt grows with the timer's factor: 0.5 gives half of HeadupAngle, 15.
            _damageState.HeadupBone.Rotation = HeadupAngle * _headupDuration.FactorAuto;
        }

        //强制更新骨骼
        _msGameObject.MainModel.state.Apply(_msGameObject.MainModel.skeleton);
        // The world transforms are recomputed so the changed bone shows this frame.
        _msGameObject.MainModel.skeleton.UpdateWorldTransform();
        _msGameObject.MainModel.Update();
    } 

    /// <summary>
    /// The 0.8 pairings form a cycle: Attack on Multi, Defense on Support, Support on Attack and
    /// Multi on Defense. Every other pair, None included, gives 1.0.
    /// </summary>
    protected void  OppositeDamage( ActionDamage.MSObjectType _attacker,  ActionDamage.MSObjectType _defender, ref float _addDamage)
    {
        _addDamage = 1.0f;
        switch (_attacker)
        {
            case ActionDamage.MSObjectType.AttackType:
                if (_defender == ActionDamage.MSObjectType.MultiType)
                {
                    _addDamage = 0.8f;
                }
                break;
            case ActionDamage.MSObjectType.DefenseType:
                if (_defender == ActionDamage.MSObjectType.SupportType)
                {
                    _addDamage = 0.8f;
                }
                break;
            case ActionDamage.MSObjectType.SupportType:
                if (_defender == ActionDamage.MSObjectType.AttackType)
                {
                    _addDamage = 0.8f;
                }
                break;
            case ActionDamage.MSObjectType.MultiType:
                if (_defender == ActionDamage.MSObjectType.DefenseType)
                {
                    _addDamage = 0.8f;
                }
                break;
        };
    }

    /// <summary>
    /// Each attacker type gets 2.0 against one type and 1.5 against another, for example Attack
    /// gets 2.0 on Support and 1.5 on Defense; all other pairs give 1.0.
    /// </summary>
    protected void OppositeCriticalDamage(ActionDamage.MSObjectType _attacker, ActionDamage.MSObjectType _defender, ref float _addDamage)
    {
        _addDamage = 1.0f;
        switch (_attacker)
        {
            case ActionDamage.MSObjectType.AttackType:
                if (_defender == ActionDamage.MSObjectType.SupportType)
                {
                    _addDamage = 2.0f;
                }
                else if (_defender == ActionDamage.MSObjectType.DefenseType)
                {
                    _addDamage = 1.5f;
                }
                break;
            case ActionDamage.MSObjectType.DefenseType:
                if (_defender == ActionDamage.MSObjectType.MultiType)
                {
                    _addDamage = 2.0f;
                }
                else if (_defender == ActionDamage.MSObjectType.AttackType)
                {
                    _addDamage = 1.5f;
                }
                break;
            case ActionDamage.MSObjectType.SupportType:
                if (_defender == ActionDamage.MSObjectType.DefenseType)
                {
                    _addDamage = 2.0f;
                }
                else if (_defender == ActionDamage.MSObjectType.MultiType)
                {
                    _addDamage = 1.5f;
                }
                break;
            case ActionDamage.MSObjectType.MultiType:
                if (_defender == ActionDamage.MSObjectType.AttackType)
                {
                    _addDamage = 2.0f;
                }
                else if (_defender == ActionDamage.MSObjectType.SupportType)
                {
                    _addDamage = 1.5f;
                }
                break;
        };
    }

    /// <summary>
    /// _damageState supplies the head bone and its rest rotation. HeadupAngle is the largest tilt
    /// UpdateBone sets.
    /// </summary>
    private DamagedState _damageState;    private const float HeadupAngle = 30f;
    /// <summary>
    /// Used both as the tilt duration and as the hit-state effect time.
    /// </summary>
    private const float HeadupTime = 0.1f;

    /// <summary>
    /// True while a tilt runs; it guards SetHeadup and gates LateUpdate.
    /// </summary>
    private bool isDamageRotate;
    protected bool isSkillDemage = false;
    /// <summary>
    /// Started by SetHeadup; its FactorAuto drives the tilt.
    /// </summary>
    private GDuration _headupDuration = new GDuration();
	/// <summary>
	/// Cached on the first rebel-mode hit.
	/// </summary>
	private LuaInterface.LuaTable gamePlayLuaObj;
}
