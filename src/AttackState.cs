/*
 * Runs an attack: it builds a Spine animation name from the reserved state, the owner's base state
 * and the angle to its target, plays that clip once on track 0, and speeds it up or slows it down
 * so one clip lasts one weapon fire interval. Spine events raised during the clip decide when the
 * cached melee or ranged weapon fires, when the camera shakes and when the owner's controller is
 * resumed. InitializeAfterLoadData must run first, because it hooks the skeleton callbacks, finds
 * the shared info and caches the weapons that later calls read.
 */
using DG.Tweening;
using System.Text;
using UnityEngine;
using Spine;

public class AttackState : MSState
{
	
	/// <summary>
	/// Set by CacheWeapons and null when no weapon of that kind was found; FireMeleeWeapon and
	/// FireRangedWeapon return early on null.
	/// </summary>
	private MSWeapon m_meleeWeapon; 
	private MSWeapon m_rangedWeapon; 
	
	/// <summary>
	/// Taken from the ranged weapon's own object; FireRangedWeapon points it at a target just
	/// before firing.
	/// </summary>
	protected GLookAtTrget m_weaponLookAtTarget; 
	
	/// <summary>
	/// Snapshot of the owner's direction taken in PlayAnimation, so FireRangedWeapon can tell
	/// whether the owner turned while the clip played.
	/// </summary>
	private MSDirection m_startAttackDir;
	
	protected MSObjectShareInof m_shareInfo;
	
	/// <summary>
	/// When not null, attack types 3 and 4 aim at this transform instead of the target's center or
	/// transform.
	/// </summary>
	protected Transform attackTagertTrans;
	
	protected MSWeapon MeleeWeapon
	{
		get { return m_meleeWeapon; }
		set { m_meleeWeapon = value; }
	}
	
	protected MSWeapon RangedWeapon
	{
		get { return m_rangedWeapon; }
		set { m_rangedWeapon = value; }
	}
	
	protected override void Awake() 
	{ 
		StateType = StateType.Attack; 
	}
	
	public override void InitializeAfterLoadData() 
	{
		base.InitializeAfterLoadData();
		
		// Removing before adding keeps a repeated InitializeAfterLoadData from subscribing twice,
		// which would run each handler twice per event.
		m_skeletonAnim.state.Event -= OnEvent;	//等事件同時處理，會造成兩次動畫事件
        m_skeletonAnim.state.Event += OnEvent;
		m_skeletonAnim.state.Complete -= OnComplete;
		m_skeletonAnim.state.Complete += this.OnComplete;
		
		// SetAnimTimeScaleByWeaponFireRate and EndState read OrignalTimeScale from this component.
		m_shareInfo = MSUtil.FindComponentInChildren_Parent<MSObjectShareInof>(gameObject);
		
		CacheWeapons();
	}
	/// <summary>
	/// Event names are matched by substring in this order, and the first match wins, so a name
	/// containing both "_Complete" and "Event_Melee" only resumes the controller.
	/// </summary>
	protected virtual void OnEvent(object _sender, Spine.EventTriggeredArgs _args)
	{		
		if (_args.Event.Data.Name.Contains("_Complete"))
		{
			StateController.Owner.ResumeController();
		}
		else if (_args.Event.Data.Name.Contains("Event_Melee"))
		{
			FireMeleeWeapon();
		}
		else if (_args.Event.Data.Name.Contains("Event_Shot"))
		{
			FireRangedWeapon();
		}
		else if (_args.Event.Data.Name.Contains("Event_Shake"))
		{
			CameraShake._instance.Shake (CameraShake.Axis.Both , 0.04f, .05f);
		}
	}
	
	protected virtual void OnComplete(object _sender, Spine.CompleteArgs _args)
	{
		// Only completions whose sender text contains "Shot" resume the controller, but the
		// fire-finished message below is sent for every completion.
		if(_sender.ToString().Contains("Shot"))
		{
			StateController.Owner.ResumeController();	//如果上一個還在持續，stateController會阻擋下一個進來動畫
		}		
		StateController.Owner.Controller.SendMessage("SendMessage_OnFireFinished", SendMessageOptions.DontRequireReceiver);
	}		
	
	
	/// <summary>
	/// Ranged is tested before melee, and a later weapon of the same kind overwrites an earlier
	/// one. Weapons that are not MSWeaponMain get DisableFire.
	/// </summary>
	protected virtual void CacheWeapons()
	{
		MSWeapon[] weapons = MSUtil.FindComponentsInChildren_Parent<MSWeapon>(gameObject);
		
		for (int i = 0; i < weapons.Length; i++)
		{
			// The scan ends once the index reaches s_maxWeaponCount, so with a limit of 2 and
			// three weapons the third is never examined.
			if (s_maxWeaponCount <= i)
			{
				return;
			}
			
			if (MSUtil.IsRangedWeapon(weapons[i])) 
			{
				m_rangedWeapon = weapons[i];
				if( (m_rangedWeapon as MSWeaponMain) == null )
				{
					m_rangedWeapon.DisableFire();
				}				
				m_weaponLookAtTarget = m_rangedWeapon.GetComponent<GLookAtTrget>();
			}
			else if (weapons[i].Property.AttackType == (int)AttackType.Melee)  //近身
			{
				m_meleeWeapon = weapons[i];
				if( (m_meleeWeapon as MSWeaponMain) == null )
				{
					m_meleeWeapon.DisableFire();
				}
			}				
		}
	}
	
	/// <summary>
	/// Produces "{prefix}Shot_{direction}_{animType}". For example, with no extra reserved flags,
	/// no walk combining and a target at 90 degrees, the result is "StandShot_Top_" followed by
	/// m_animType.
	/// </summary>
	protected override void CreateAnimationName()
	{
		var builder = new StringBuilder(30);
				
        // Works on a local copy, so ReservedState itself keeps its attack flags for the melee
        // check below.
        var _state = StateController.ReservedState;
        RemoveAttackStateType(ref _state);
		if (_state != StateType.None)//跳躍或其他狀態
		{
			builder.Append(_state);
		}
		else if (m_isCanCombineWithAttack)//還可以結合走路
		{
			builder.Append(StateController.CurBaseStateType);
		}
		else
		{
			builder.Append("Stand");
		}
		
		builder.Append("Shot");

		builder.Append("_");
				
		// This changes the owner's real CurDirection, not just the name, before the direction
		// string is chosen.
		if (StateController.ReservedState.HasValue(StateType.Melee))//近身
		{
			RemoveDirectionUpFromCurDirection();
		}
		
		string _dirString = string.Empty;
		if(StateController.Owner.Target != null)
		{
			Vector3 _dir = StateController.Owner.Target.Center.position - StateController.Owner.CachedTrans.position;
			// The bands below read this as degrees from 0 to 360. Within 10 degrees of horizontal
			// (350–10 or 160–190) the facing direction is used. 75–105 gives Top and 255–285 gives
			// Down. 190–255 and 285–350 give DownFront, and the rest (11–74, 106–159) gives
			// FrontUp. Shared edges go to the earlier test, so 255 yields Down.
			int angle = (int)MSUtil.ContAngle(Vector3.right, _dir);
			if(  350 <= angle  || angle <= 10  || 160 <= angle && angle <= 190  )
			{
				_dirString = ConvertDirectionToString();
			}
			else if( angle <= 105 && angle >= 75   )
			{
				_dirString = "Top";
			}
			else if( angle <= 285 && angle >= 255  )
			{
				_dirString = "Down";
			}
			else if( ( angle <= 255 && angle >= 190 ) || ( angle <= 350 && angle >= 285 ) )
			{
				_dirString = "DownFront";
			}
			else
			{
				_dirString = "FrontUp";   //斜上
			}
		}
		else
		{
			_dirString = ConvertDirectionToString();
		}
		
		builder.Append(_dirString);		
		builder.Append("_");
		
		// With an empty m_animType the name ends with "_".
		if (!string.IsNullOrEmpty(m_animType))
		{
			builder.Append(m_animType);
		}
		
		
		changeAttackAni( ref builder , _dirString );		
		AnimationName = builder.ToString();			
	}
	
	//如果沒有特定方向的攻擊動作，改用向前
	private void changeAttackAni( ref StringBuilder aniNameStrBuilder , string appendString  )
	{
		// Uses a substring match against every skeleton animation, so "StandShot_Top_" also counts
		// as found when only "StandShot_Top_Gun" exists. If nothing matches, every occurrence of
		// the direction text is replaced, so "JumpShot_DownFront_" becomes "JumpShot_Front_".
		if(m_skeletonAnim == null || m_skeletonAnim.state == null)
			return;
		bool isContainChangeAni = false;
		for( int i=0; i<m_skeletonAnim.state.Data.SkeletonData.Animations.Count; ++i )
		{
			string aniName = m_skeletonAnim.state.Data.SkeletonData.Animations[i].Name;
			if( aniName.Contains( aniNameStrBuilder.ToString() ) )
			{
				isContainChangeAni = true;
				break;
			}
		}
		if( !isContainChangeAni )
		{
			aniNameStrBuilder.Replace( appendString , "Front" );
		}
	}	
	
	protected void RemoveDirectionUpFromCurDirection()
	{
		// The HasValue check keeps the XOR from setting Up when it was not there.
		if(StateController.Owner.CurDirection.HasValue(MSDirection.Up))
		{
			StateController.Owner.CurDirection ^=  MSDirection.Up;
		}
	}
	
	/// <summary>
	/// Only the first match in the order Melee, Grenade, Attack, Skill is removed. For Melee and
	/// Grenade the XOR uses MeleeAttack and GrenadeAttack rather than the value that was tested.
	/// </summary>
	protected void RemoveAttackStateType(ref StateType _stateType)
	{
		if(_stateType.HasValue(StateType.Melee))
		{
			_stateType = _stateType^ StateType.MeleeAttack;
		}
		else if(_stateType.HasValue(StateType.Grenade))
		{
			_stateType = _stateType^ StateType.GrenadeAttack;
		}
		else if(_stateType.HasValue(StateType.Attack))
		{
			_stateType = _stateType^ StateType.Attack;
		}
		else if(_stateType.HasValue(StateType.Skill))
		{
			_stateType = _stateType^ StateType.Skill;
		}	
	}
	
	public override void BeginState() 
	{
		PlayAnimation();
	}
	
	public override void EndState() 
	{
		// Restores the speed that PlayAnimation changed, then resumes the owner's controller.
		if (m_shareInfo != null)
		{			
			SetAnimTimeScale(m_shareInfo.OrignalTimeScale);
		}
		StateController.Owner.ResumeController();
	}
	
	protected void SetStartAttackDirection()//起始方向
	{
		m_startAttackDir = StateController.Owner.CurDirection;		
	}
	
	protected override void PlayAnimation() 
	{
		// The time scale step at the end reads track 0's current entry, so it has to come after
		// this call.
		ChangeAnimation(0,m_animationName,false);
		
		// The shot sound plays only for objects carrying MSEnemyData.
		if(GetComponent<MSEnemyData>())
					SoundController._instance.Get(GetComponent<MSEnemyData>().Info.SkeletonAnimationPath, "Shot");
		
		SetStartAttackDirection();
		
		SetAnimTimeScaleByWeaponFireRate();
	}
	
	//調整速率
	protected virtual void SetAnimTimeScaleByWeaponFireRate()  
	{
		// The scale is clip end time / fire rate × original scale. For example, EndTime 0.6,
		// FireRate 0.3 and original scale 1 give 2, so the clip finishes in 0.3 seconds. A cached
		// melee weapon takes priority over the ranged one.
		if (StateController.Owner.MainModel.state != null)
		{			
			TrackEntry _current = StateController.Owner.MainModel.state.GetCurrent(0);
			if (m_meleeWeapon != null)
			{
                SetAnimTimeScale(_current.EndTime / MeleeWeapon.FireRate * m_shareInfo.OrignalTimeScale);
			}
			else
			{
                SetAnimTimeScale(_current.EndTime / RangedWeapon.FireRate * m_shareInfo.OrignalTimeScale);
			}
		}
		
	}
	
	protected void SetAnimTimeScale(float _timeScale)
	{
		StateController.Owner.MainModel.timeScale = _timeScale;	
	}
	
	
	//近戰動作發射
	protected virtual void FireMeleeWeapon()
	{
		
		if (m_meleeWeapon == null)
		{
			return;
		}
		// Fires from x halfway between the weapon and the owner's center, keeping the weapon's y
		// and z. For example, weapon x 100 and center x 60 give 80.
		Vector3 _fireOffset = m_meleeWeapon.transform.position;
		_fireOffset.x = (_fireOffset.x+StateController.Owner.Center.position.x) * 0.5f;
		m_meleeWeapon.Fire(_fireOffset, StateController.Owner.CurDirection);
		
		StateController.Owner.Controller.SendMessage("SendMessage_OnFire", m_meleeWeapon.FireRate, SendMessageOptions.DontRequireReceiver);
	}
	
	//遠距離動作發射
	protected virtual void FireRangedWeapon()
	{
		if (m_rangedWeapon == null)
		{
			return;
		}
		
		// Only AttackType values 1, 3 and 4 fire. Any other value fires nothing, yet the
		// SendMessage_OnFire below is still sent.
		switch (m_rangedWeapon.Property.AttackType) 
		{
		case 1:
			MSDirection _curDir = StateController.Owner.CurDirection;
			// When the start direction was diagonal-up, the current direction decides the shot. If
			// it is still diagonal-up, the shot aims at the target or follows the facing. If the
			// owner turned, the code fires the diagonal matching its current horizontal side, so a
			// start of LeftUp facing Right now fires RightUp.
			if( m_startAttackDir.HasValue(MSDirection.LeftUp) ||  m_startAttackDir.HasValue(MSDirection.RightUp) )//如果起始攻擊是右上或是左上方
			{
				if(_curDir.HasValue(MSDirection.LeftUp) ||  _curDir.HasValue(MSDirection.RightUp))
				{
					if( m_weaponLookAtTarget != null && StateController.Owner.Target != null )
					{
						m_weaponLookAtTarget.TargetTrans = StateController.Owner.Target.Center;
						m_rangedWeapon.Fire( );
					}
					else
					{
						RangedWeaponFireInOwnerDirection();
					}
				}
				else if( m_startAttackDir.HasValue(MSDirection.LeftUp) )
				{
					if( _curDir.HasValue(MSDirection.Left) )
					{
						m_rangedWeapon.Fire(MSDirection.LeftUp);
					}
					else
					{
						m_rangedWeapon.Fire(MSDirection.RightUp);
					}
				}
				else if( m_startAttackDir.HasValue(MSDirection.RightUp) )
				{
					if( _curDir.HasValue(MSDirection.Right) )
					{
						m_rangedWeapon.Fire(MSDirection.RightUp);
					}
					else
					{
						m_rangedWeapon.Fire(MSDirection.LeftUp);
					}
				}
			}
			else if( m_startAttackDir.HasValue(MSDirection.Up) )
			{
				// Straight up and down shots refresh the weapon position before firing.
				m_rangedWeapon.UpdateWeaponPosition();
				m_rangedWeapon.Fire(MSDirection.Up);
			}
			else if( m_startAttackDir.HasValue(MSDirection.Down) )
			{
				m_rangedWeapon.UpdateWeaponPosition();
				m_rangedWeapon.Fire(MSDirection.Down);
			}
			else if( m_startAttackDir.HasValue(MSDirection.Left) || m_startAttackDir.HasValue(MSDirection.Right) )
			{
				RangedWeaponFireInOwnerDirection();
			}
		break;
		case 4:
			// Nothing fires without a target. With a target, the weapon fires even when there is
			// no look-at component to aim it.
			if(StateController.Owner.Target!=null)
			{
				if( m_weaponLookAtTarget != null  )
				{
					if(attackTagertTrans!=null)
					{
						m_weaponLookAtTarget.TargetTrans = attackTagertTrans;	//直射怪身上掛的武器    開槍方向
					}
					else
					{
						m_weaponLookAtTarget.TargetTrans = StateController.Owner.Target.Center;	//直射怪身上掛的武器    開槍方向
					}
					
				}
				m_rangedWeapon.Fire();				
			}
		break;			
		case 3:
			if( StateController.Owner.Target!=null )
			{
				// Enemy-tagged owners with BulletBillDefault pass a position snapshot to
				// FireTarget, while the other branch passes the Transform itself.
				if( this.StateController.Owner.CompareTag("Enemy") && m_rangedWeapon.Property.WeaponType == MSWeaponType.BulletBillDefault )
				{
					if(attackTagertTrans!=null)
					{
						m_rangedWeapon.FireTarget(attackTagertTrans.position);	
					}
					else
					{
						m_rangedWeapon.FireTarget(StateController.Owner.Target.CachedTrans.position);	
					}
					
					
					m_rangedWeapon.Fire();
				}
				else
				{
					if(attackTagertTrans!=null)
					{
						m_rangedWeapon.FireTarget(attackTagertTrans);	
					}
					else
					{
						m_rangedWeapon.FireTarget(StateController.Owner.Target.CachedTrans);	
					}				
					
					if( m_weaponLookAtTarget != null  )
					{
						m_weaponLookAtTarget.TargetTrans = StateController.Owner.Target.Center;
						m_rangedWeapon.Fire();
					}
					else
					{
						RangedWeaponFireInOwnerDirection();
					}
				}
			}			
			break;
		}
		
		// Sent whichever case ran, including when nothing was fired.
		StateController.Owner.Controller.SendMessage("SendMessage_OnFire",m_rangedWeapon.FireRate, SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Uses the owner's direction at the moment of the event, not the direction saved when the
	/// attack started.
	/// </summary>
	protected virtual void RangedWeaponFireInOwnerDirection()
	{		
		MSDirection _curDir = StateController.Owner.CurDirection;
		m_rangedWeapon.Fire(_curDir);
	}
	
}
