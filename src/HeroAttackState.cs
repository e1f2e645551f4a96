/*
 * Runs the hero's attack state. It builds a Spine animation name from the reserved and base
 * states, the facing direction and the equipped weapon's animation type, then plays that
 * animation. Weapons fire when the skeleton raises named events. On load it registers crossfade
 * mixes between the layered stand, move, jump and sit shot animations for each weapon suffix.
 * CacheWeapons and SetAnimType each scan the weapons under the parent object and sort them by
 * attack type, and CreateAnimationName calls SetAnimType first so the suffixes are current. Shots
 * are deferred to the end of the frame, and the animation time scale follows the active weapon's
 * fire rate.
 */
using UnityEngine;
using System.Text;
using Spine;
using System.Collections;

public class HeroAttackState : AttackState
{
	/// <summary>
	/// Set in PlayAnimation when the name contains "MoveShot_". While it is true and the animation
	/// is a Knife one, OnEvent drops every event, because PlayAnimation has already fired the melee
	/// weapon.
	/// </summary>
	private bool m_isMoveShot = false; 
	private MSHeroController heroController;
	private MSWeapon m_grenadeWeapon;
	protected MSWeapon GrenadeWeapon { get { return m_grenadeWeapon; } set { m_grenadeWeapon = value;  } }
	
	protected Bone m_weaponRotate;
	
	/// <summary>
	/// Suffix taken from a Rapid or PenetrateSpread weapon. It is used whenever the reserved state
	/// is neither Melee nor Grenade.
	/// </summary>
	private string m_secondAnimType = string.Empty;
    private string m_grenadeAnimType = string.Empty;

	/// <summary>
	/// Cycles 1, 2, 1, … across knife shot plays to pick numbered animation variants.
	/// </summary>
	private int addKnifeId = 1;
	//--------------------------------------------------------------------------------------------------

	public override void InitializeAfterLoadData()
	{
		base.InitializeAfterLoadData ();
		
		addKnifeId = 1;
		// Aim bone for ranged weapons. If the skeleton has no such bone this is null, and Rapid
		// weapons then fall through to the base firing path.
		m_weaponRotate = m_skeletonAnim.skeleton.FindBone("Weapon_Rotate");

		heroController = MSUtil.FindComponentInChildren_Parent<MSHeroController>(gameObject);
		
		// Every mix registered below uses this same crossfade length in seconds.
		float durationTime = 0.3f;
		//1(应该是第一层) 要播放的Animation的type
		string[] type = { "MachineGun", "S", "C", "R", "F", "L", "P" };
		//2(应该是第二层) 前层动画/后层动画
		string[,] frontToBackType = new string[,]
		{
			{ "Stand_Front_", "Stand_Top_" },
			{ "StandShot_Front_", "StandShot_Top_" },
			{ "StandShot_Front_", "StandShot_Front_" },
			{ "Stand_Front_", "MoveShot_Top_" } ,
			{ "Move_Front_", "Move_Top_" } ,
			{ "MoveShot_Front_", "MoveShot_Front_" } ,
			{ "MoveShot_Front_", "MoveShot_Top_" } ,
			{ "MoveShot_Front_", "JumpShot_Down_" } ,
			{ "MoveShot_Front_", "JumpShot_Top_" } ,
			{ "Jump_Front_", "Jump_Down_" } ,
			{ "Jump_Front_", "JumpShot_Top_" } ,
			{ "Jump_Front_", "JumpShot_Down_" } ,
			{ "JumpShot_Front_", "JumpShot_Top_" } ,
			{ "JumpShot_Front_", "JumpShot_Down_" } ,
			{ "JumpShot_Top_", "JumpShot_Down_" }
		};
		//3(应该是第二层) 后层动画/前层动画
		string[,] backToFontType = new string[,]
		{
			{ "StandShot_Front_", "Stand_Front_" },
			{ "StandShot_Top_", "Stand_Top_" },
			{ "StandShot_Front_", "Stand_Top_" },
			{ "StandShot_Top_", "Stand_Front_" },
			{ "MoveShot_Front_", "Stand_Front_" },
			{ "MoveShot_Front_", "Move_Front_" },
			{ "MoveShot_Top_", "Move_Top_" },
			{ "MoveShot_Front_", "Move_Top_" },
			{ "MoveShot_Top_", "Move_Front_" } ,
			{ "Sit_Front_", "Jump_Down_" } ,
			{ "Sit_Front_", "JumpShot_Down_" } ,
			{ "SitShot_Front_", "Jump_Down_" } ,
			{ "SitShot_Front_", "JumpShot_Down_" } ,
			{ "SitShot_Front_", "JumpShot_Top_" } ,
		};

		AnimationStateData stateData = m_skeletonAnim.skeletonDataAsset.GetAnimationStateData();
		
		// Each suffix is joined to each row. For example, row {"Stand_Front_","Stand_Top_"} with
		// "S" links "Stand_Front_S" and "Stand_Top_S".
		for(int i = 0; i < type.Length; i++)
		{
			for(int j = 0; j < frontToBackType.GetLength(0); j++)
			{
				string source = frontToBackType[j, 0] + type[i];
				
				string destination = frontToBackType[j, 1] + type[i];
				
				stateData.SetMix(source, destination, durationTime);
				// Rows of frontToBackType are mixed in both directions.
				stateData.SetMix(destination, source, durationTime);
			}

			for(int k = 0; k < backToFontType.GetLength(0); k++)
			{
				string source = backToFontType[k, 0] + type[i];
				
				string destination = backToFontType[k, 1] + type[i];
				
				// Rows of backToFontType are mixed one way only, from the first column to the
				// second.
				stateData.SetMix(source, destination, durationTime);
			}
		}


	}

	/// <summary>
	/// Scans at most s_maxWeaponCount + 1 weapons (indices 0 through s_maxWeaponCount) and returns
	/// at the next index. When two weapons share a category, the later one replaces the earlier.
	/// </summary>
	protected override void CacheWeapons()
	{
		MSWeapon[] weapons = MSUtil.FindComponentsInChildren_Parent<MSWeapon>(gameObject);
		for (int i = 0; i < weapons.Length; i++)
		{
			if (MSState.s_maxWeaponCount + 1 <= i)
			{
				return;
			}
			switch ((MSAttackType)weapons[i].Property.AttackType)
			{
			case MSAttackType.Melee:
				MeleeWeapon = weapons[i];
				break;
			case MSAttackType.Rapid:
			case MSAttackType.Spread:
			case MSAttackType.PenetrateSpread:
				RangedWeapon = weapons[i];
				// The look-at component comes from the chosen ranged weapon and is null if that
				// weapon has none.
				m_weaponLookAtTarget = RangedWeapon.GetComponent<GLookAtTrget>();
				break;
			case MSAttackType.Grenade:
				GrenadeWeapon = weapons[i];
				break;
			}
			// Any weapon that is not an MSWeaponMain, melee and grenade included, has DisableFire
			// called on it.
			if (weapons[i] as MSWeaponMain == null)
			{
				weapons[i].DisableFire();
			}
		}
	}
	
	/// <summary>
	/// Public entry point for rescanning weapons after the equipment changes.
	/// </summary>
	public void ChangeCacheWeapons ()
	{
		CacheWeapons();
	}
	
	protected override void OnEvent (object _sender, EventTriggeredArgs _args)
	{
		if (m_isMoveShot && m_animationName.Contains("Knife"))
		{
			return;
		}
		
		// Event names containing "_Complete" are dropped before the dispatch below.
		if( _args.Event.Data.Name.Contains("_Complete") )
		{
			return ;
		}

		if (_args.Event.Data.Name.Contains("Event_Melee"))
		{
			FireMeleeWeapon();
		} 
		else if (_args.Event.Data.Name.Contains("Event_Shot") )
		{
			// The grenade or ranged path is chosen by the sender's string form, not by the event
			// name.
			if (_sender.ToString().Contains("Grenade") == true)
			{
				StartCoroutine(FireBombWeaponInDelay());
			}
			else
			{
				StartCoroutine(FireRangedWeaponInDelay());
			}
		} 
		else if(_args.Event.Data.Name.Contains("Event_Shake"))
		{
			CameraShake._instance.Shake(CameraShake.Axis.Both,0.04f,0.05f);
		}
	}
	
	/// <summary>
	/// Waits for the end of the frame so the shot happens after this frame's updates rather than
	/// inside the Spine event callback.
	/// </summary>
	private IEnumerator FireBombWeaponInDelay()
	{
		// wait until the end of the frame
		yield return new WaitForEndOfFrame();
		FireBombWeapon();
	}

	private void FireBombWeapon()
	{	
		if (m_grenadeWeapon == null)
		{
			return;
		}
		m_grenadeWeapon.UpdateWeaponPosition();
		
		float attackRadius = m_grenadeWeapon.AttackRadius;
		Vector3 targetPosition = StateController.Owner.CachedTrans.position;
		//fire static grenade
		targetPosition.x += StateController.Owner.CurDirection.HasValue(MSDirection.Right) ? attackRadius : -attackRadius;
		m_grenadeWeapon.FireTarget(targetPosition);
		
		m_grenadeWeapon.Fire();
	}
	
	private IEnumerator FireRangedWeaponInDelay()
	{
		// wait until the end of the frame
		yield return new WaitForEndOfFrame();
		
		// With no hero controller found, the step that refreshes weapon fire is skipped and the
		// weapon still fires.
		if(heroController != null)
		{
			heroController.UpdateWeaponFire();
		}		
		
		FireRangedWeapon();
	}

	protected override void FireRangedWeapon()
	{
        if (RangedWeapon == null)
        {
            return;
        }
		// If the attack type is Rapid
        if ((MSAttackType)RangedWeapon.Property.AttackType == MSAttackType.Rapid && m_weaponRotate != null)
        {
			float curWeaponRotate = m_weaponRotate.Rotation;
						
			// Facing left mirrors the bone angle: a bone at 30° gives 150°.
			if(StateController.Owner.CurDirection.HasValue(MSDirection.Left))
				curWeaponRotate = 180 - curWeaponRotate;
			RangedWeapon.StartTrans.localRotation = Quaternion.Euler(new Vector3(0f, 0f, curWeaponRotate));
			RangedWeapon.UpdateWeaponPosition();
            RangedWeapon.Fire();
        }
		// else if the attack type is PenetrateSpread
		else if ((MSAttackType)RangedWeapon.Property.AttackType == MSAttackType.PenetrateSpread)
		{
			//fire dynamic bullet
			if (InstanceManager.GetInstance.GameState != GameStateType.GamePVP)
			{
				StateController.Owner.Target = CharacterManager.Instance.SearchNearestEnemy(StateController.Owner, RangedWeapon.Property.AttackRadius); 
			}
			if (StateController.Owner.Target != null)
			{
				RangedWeapon.FireTarget(StateController.Owner.Target.CachedTrans);
				Vector3 targetPosition = StateController.Owner.Target.CachedTrans.position;
				CharacterController controller = StateController.Owner.Target.GetComponent<CharacterController>();
				if (controller != null)
				{
					// Raises the aim point by half the collider height, so a height of 2 lifts it
					// by 1.
					targetPosition.y += controller.height * 0.5f;
				}
				// This position call follows the transform call above, so this position is the
				// last target set before Fire.
				RangedWeapon.FireTarget(targetPosition);
			}
			else
			{
				RangedWeapon.FireTarget(null);
			}
			// Same left-facing mirroring of the bone angle as in the Rapid branch.
			float curWeaponRotate = m_weaponRotate.Rotation;
			if(StateController.Owner.CurDirection.HasValue(MSDirection.Left))
				curWeaponRotate = 180 - curWeaponRotate;
			RangedWeapon.StartTrans.localRotation = Quaternion.Euler(new Vector3(0f, 0f, curWeaponRotate));
			RangedWeapon.UpdateWeaponPosition();
			RangedWeapon.Fire();
		}
		else
		{
			// Spread weapons, and Rapid weapons when no aim bone exists, use the inherited firing
			// path.
			base.FireRangedWeapon();
		}
	}

	//--------------------------------------------------------------------------------------------------
	protected override void OnComplete (object _sender, CompleteArgs _args)
	{
		// Only completions whose sender string contains "Shot_" end the attack.
		if (_sender.ToString().Contains("Shot_"))
		{
			StateController.Owner.BroadcastMessage("Broadcast_AttackEnd");
		}
	}
	
	/// <summary>
	/// Applies the same scan limit as CacheWeapons. Melee fills m_animType, Rapid and
	/// PenetrateSpread fill m_secondAnimType, Grenade fills m_grenadeAnimType, and Charge is
	/// skipped. The fields are never cleared, so a value from an earlier scan survives when no
	/// weapon of that kind remains.
	/// </summary>
	protected override void SetAnimType ()
	{
		MSWeapon[] weapons = MSUtil.FindComponentsInChildren_Parent<MSWeapon>(gameObject);
		for (int i = 0; i < weapons.Length; i++)
		{
			if (MSState.s_maxWeaponCount + 1 <= i)
			{
				return;
			}
			if ((MSAttackType)weapons[i].Property.AttackType == MSAttackType.Melee)
			{
				m_animType = weapons[i].Property.AnimType;
			}
			else if ((MSAttackType)weapons[i].Property.AttackType == MSAttackType.Rapid)
			{
				m_secondAnimType = weapons[i].Property.AnimType;
			}
            else if ((MSAttackType)weapons[i].Property.AttackType == MSAttackType.Grenade)
            {
                m_grenadeAnimType = weapons[i].Property.AnimType;
            }
			else if((MSAttackType)weapons[i].Property.AttackType == MSAttackType.Charge)
			{
				continue;
			}
			else if((MSAttackType)weapons[i].Property.AttackType == MSAttackType.PenetrateSpread)
			{
				m_secondAnimType = weapons[i].Property.AnimType;
			}		
		}
	}
	
	protected override void CreateAnimationName()
	{
		SetAnimType();
		StringBuilder builder = new StringBuilder(30);
		
		StateType reservedState = StateController.ReservedState;
		// A JumpSit base state is treated as Stand when naming.
		StateType curBaseStateType = StateController.CurBaseStateType == StateType.JumpSit ? StateType.Stand : StateController.CurBaseStateType;

		// Only the local copy changes. The Melee and Grenade checks further down read
		// StateController.ReservedState directly.
		RemoveAttackStateType(ref reservedState);

		// A reserved JumpSit yields "JumpShot_Down_" with no direction. For example, a Grenade
		// suffix "G" would give "JumpShot_Down_G".
		if(reservedState.HasValue(StateType.JumpSit))
		{
			builder.Append("JumpShot");
			builder.Append("_");
			builder.Append("Down");
			builder.Append("_");
		}
		else
		{
			// Append AnimatonName - Stand, Jump, Shot and SitShot
			if (reservedState.HasValue(StateType.SitMove) || curBaseStateType.HasValue(StateType.SitMove))
			{
				// SitMove in either the reserved or the base state gives the "Sit" prefix through
				// the enum name.
				builder.Append(StateType.Sit);
			} 
			else
			{
				builder.Append(reservedState == StateType.None ? curBaseStateType : reservedState);
			}
			builder.Append("Shot");
			builder.Append("_");
	
			if (StateController.ReservedState.HasValue(StateType.Melee) || StateController.ReservedState.HasValue(StateType.Grenade))
			{
				// The Up part of the direction is dropped for melee and grenade throws before the
				// direction is appended.
				RemoveDirectionUpFromCurDirection();
			}		
			builder.Append(ConvertDirectionToString());
			builder.Append("_");
		}
		
		// Append equipped weapon's animation type
		if (StateController.ReservedState.HasValue(StateType.Melee) && !reservedState.HasValue(StateType.JumpSit))
		{
			if(!string.IsNullOrEmpty(m_animType))
			{
				builder.Append(m_animType);
			}
		}
		else if (StateController.ReservedState.HasValue(StateType.Grenade))
        {
            if(!string.IsNullOrEmpty(m_grenadeAnimType))
            {
				builder.Append(m_grenadeAnimType);
			}
        }
		else
        {
            if(!string.IsNullOrEmpty(m_secondAnimType))
            {
				builder.Append(m_secondAnimType);
			}
		}
		AnimationName = builder.ToString();
	}

	public override void EndState()
	{
		// Cancel Animation EVENT Message
		StateController.Owner.BroadcastMessage("Broadcast_AttackEnd");
		// Restores normal playback speed after SetAnimTimeScaleByWeaponFireRate changed it.
		SetAnimTimeScale(1f);
	}
	//--------------------------------------------------------------------------------------------------
	protected override void PlayAnimation()
	{
		SetStartAttackDirection();

		m_isMoveShot = m_animationName.Contains("MoveShot_");
		
		// Tries the name plus the counter, e.g. "...Knife1" and then "...Knife2" on the next play.
		// The counter advances even when that variant does not exist.
		if(m_animationName.Contains("Shot_") && m_animationName.Contains("Knife"))
		{	
			if(m_skeletonAnim.state.Data.SkeletonData.FindAnimation(m_animationName + addKnifeId.ToString()) != null)
			{
				m_animationName += addKnifeId.ToString();
			}
			addKnifeId++;	
			if(addKnifeId > 2)
			{
				addKnifeId = 1;	
			}
		}
		
		if (m_isMoveShot) 
		{
			if(m_animationName.Contains("Knife"))
			{
				// In a knife move-shot the melee hit fires right away, since OnEvent ignores this
				// animation's events.
				FireMeleeWeapon();
			}
			ChangeAnimation(0, m_animationName, true, false);
		}
		else
		{		
			if (StateController.ReservedState.HasValue(StateType.Grenade))
			{
				ChangeAnimation(0, m_animationName, false, true);
			}
			else
			{
				ChangeAnimation(0, m_animationName, true, false);
			}
			// Move-shot animations keep their own speed; the rest are scaled to the fire rate.
			SetAnimTimeScaleByWeaponFireRate();
		}
		
		StateController.Owner.BroadcastMessage("Broadcast_AttackStart");	
	}
	
	/// <summary>
	/// Scale is the current track-0 end time divided by the chosen weapon's FireRate, e.g. 0.6 /
	/// 0.3 = 2. The weapon is picked by whether the name contains Knife or Grenade, and track 0
	/// must already hold an entry.
	/// </summary>
	protected override void SetAnimTimeScaleByWeaponFireRate()
	{
		TrackEntry trackEntry = StateController.Owner.MainModel.state.GetCurrent(0);
		if (m_animationName.Contains("Knife"))
		{
			SetAnimTimeScale(trackEntry.EndTime / MeleeWeapon.FireRate);
		}
		else if(m_animationName.Contains("Grenade"))
		{
			SetAnimTimeScale(trackEntry.EndTime / GrenadeWeapon.FireRate);
		}
		else
		{
			SetAnimTimeScale(trackEntry.EndTime / RangedWeapon.FireRate);
		}
	}
}
