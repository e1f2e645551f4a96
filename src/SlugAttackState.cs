/*
 * Runs the attack state for a slug vehicle. CacheWeapons sorts the owner's weapons into a ranged
 * and a melee slot, and SetAnimType takes the knife's animation type for melee and any other
 * weapon's type for shots. CreateAnimationName builds the animation name from those types. Spine
 * events then drive the firing: melee events fire the melee weapon and push nearby enemies for
 * Shield slugs, and shot events fire the ranged weapon. When the attack finishes, the slug either
 * returns to Stand in flood attack mode or resumes its controller.
 */
using UnityEngine;
using System.Collections.Generic;

using Holoville.HOTween;

public class SlugAttackState : AttackState
{
	private MSSlugData 			m_slugData  = null;
	private SlugController		m_slugController =null;

	[HideInInspector]
	public MSWeapon[] 			curWeapons = new MSWeapon[MSState.s_maxWeaponCount];

	private string 	m_secondAnimType = string.Empty;

	protected override void CacheWeapons()
	{
		m_slugData = MSUtil.FindComponentInChildren_Parent<MSSlugData>(gameObject);

		// 무기 초기화
		var weapons = MSUtil.FindComponentsInChildren_Parent<MSWeapon>(gameObject);
		// When several weapons fall into the same slot, the last one found is the one kept.
		for (int i = 0; i < weapons.Length; ++i)
		{
			if(MSUtil.IsRangedWeapon(weapons[i]))
			{
				RangedWeapon = weapons[i];
				m_weaponLookAtTarget = RangedWeapon.GetComponent<GLookAtTrget>();
			}
			else
			{
				MeleeWeapon = weapons[i];
			}
		}

		// The cast gives null when the controller is not a SlugController. OnEvent, OnComplete and
		// EndState read this field without a null check.
		m_slugController = StateController.Owner.Controller as SlugController;
	}

	// 근접무기를 바로 사용하도록 하면 작동하지 않아 슬러그 노멀슬롯에서 
	// 근접무기 사용시 호출.
	public void ChangeCacheWeapons()
	{
		// Re-running the cache picks up the melee weapon that was just switched in, so it can be
		// used on the next attack.
		CacheWeapons();
	}

	protected override void OnEvent(object _sender, Spine.EventTriggeredArgs _args)
	{
		// Event names are matched by substring in this order, so a name containing "_Complete"
		// never also fires a weapon.
		if (_args.Event.Data.Name.Contains("_Complete")) 
		{
			if(m_slugController.IsFloodAttackMode)
			{
				StateController.Owner.DoAction(StateType.Stand);
			}
			else
			{
				StateController.Owner.ResumeController();
			}
		}

		else if (_args.Event.Data.Name.Contains("Event_Melee")) 
			FireMeleeWeapon();

		else if (_args.Event.Data.Name.Contains("Event_Shot")) 
			FireRangedWeapon();

		else if (_args.Event.Data.Name.Contains("Event_Shake"))
			CameraShake._instance.Shake(CameraShake.Axis.Both, 0.04f, 0.05f);
		
	}
	protected override void OnComplete(object _sender, Spine.CompleteArgs _args)
	{
		// Only a Shot animation finishing ends the attack; completions of other animations are
		// ignored.
		if (_sender.ToString().Contains("Shot") == false)
			return;
		if(m_slugController.IsFloodAttackMode)
		{
			StateController.Owner.DoAction(StateType.Stand);
		}
		else
		{
			StateController.Owner.ResumeController();
		}
	}
	protected override void FireMeleeWeapon()
	{
		base.FireMeleeWeapon();
		// Shield slugs also shove every living enemy within 150 units along x, moving each one 50
		// units in the slug's facing direction.
		if(m_slugData.Info.SlugType == (int)SlugType1.Shield)
		{
			List<MSGameObject> targets = CharacterManager.Instance.SearchRadiusXEnemies(StateController.Owner, 150f);
			if(targets != null && targets.Count >0)
			{
				for(int i=0;i<targets.Count;i++)
				{
					MSGameObject target = targets[i];
					if(!target.IsDead)
					{
						// For example, a slug facing left moves a target at x 200 to x 150.
						int dir = StateController.Owner.CurDirection.HasValue(MSDirection.Right)? 1: -1;
						Vector3 targetPos = new Vector3(target.CachedTrans.position.x + 50*dir, target.CachedTrans.position.y, target.CachedTrans.position.z);

						// The controller is paused and Locomotion is turned off for the 0.1 second
						// tween, and both are restored when it completes. Each loop pass captures
						// its own target and loc, so every callback restores the right enemy.
						target.PauseController();
						Locomotion loc = target.ComponentsObject.GetComponent<Locomotion>();
						if(loc!= null)
							loc.enabled = false;
						var tweenParms = new TweenParms()
							.Prop("position", targetPos)
								.OnComplete(()=>
						            {
								        target.ResumeController();
							            if(loc!= null)
								            loc.enabled = true; 
						            });
						
						
						HOTween.To(target.transform, 0.1f, tweenParms);

					}
				}
			}
		}
	}

	protected override void FireRangedWeapon()
	{
		if (RangedWeapon == null)
			return;

		// SlugRange 전용. SearchTarget 함수를 쓰지 않으면 한 애를 타겟으로 잡아서 계속 안 바뀌는 문제가 발생
		// 아래 상황이 끝나면 안쓰는걸로...
		if (RangedWeapon.Property.AttackType == (int)AttackType.Slug_Range_Shot8)
		{
			RangedWeapon.Fire();
			RangedWeapon.DisableFire();
		}
		else if (StateController.Owner.Target != null)
		{
			RangedWeapon.FireTarget(StateController.Owner.Target.Center);
			if (m_weaponLookAtTarget != null)
			{
				m_weaponLookAtTarget.TargetTrans = StateController.Owner.Target.Center;
				RangedWeapon.Fire();
			}
			else
			{
				RangedWeaponFireInOwnerDirection();
			}

		}
		else
		{
			// Without a target, the weapon fires only in flood attack mode. The early returns here
			// also skip the OnFire message below.
			if (m_slugController == null) return;
			if (!m_slugController.IsFloodAttackMode)
				return;

			bool right = StateController.Owner.CurDirection.HasValue(MSDirection.Right);
			bool left = StateController.Owner.CurDirection.HasValue(MSDirection.Left);
			//슬러그가 AI에 의해서 움직일때는 Owner.Direction으로, User가 움직일때는 Owner.MainModel.flipX로 체크 
			//슬러그 바주카로 소환 기능이 있어서 이 방식으로 사용.
			if (m_slugController.useAI == false) {
				left = StateController.Owner.MainModel.skeleton.flipX;
				right = !left;
			}

			// The aim point is 1000 units ahead at the weapon's height. For example, a center at x
			// 500 facing right aims at x 1500.
			if (right)
				RangedWeapon.FireTarget(new Vector3(StateController.Owner.Center.position.x + 1000f, RangedWeapon.transform.position.y, StateController.Owner.Center.position.z));

			else if (left)
				RangedWeapon.FireTarget(new Vector3(StateController.Owner.Center.position.x - 1000f, RangedWeapon.transform.position.y, StateController.Owner.Center.position.z));

			RangedWeaponFireInOwnerDirection();
		}

		// The fire rate is reported to the controller. DontRequireReceiver means a controller
		// without this handler raises no error.
		StateController.Owner.Controller.SendMessage("SendMessage_OnFire", RangedWeapon.FireRate, SendMessageOptions.DontRequireReceiver);
	}

	public override void EndState()
	{
		if (m_shareInfo != null)
			SetAnimTimeScale(m_shareInfo.OrignalTimeScale);

		// In flood attack mode the controller is left paused.
		if(m_slugController.IsFloodAttackMode == false)
			StateController.Owner.ResumeController();
	}

	/// <summary>
	/// Ranged무기는 자신의 방향에 따라 발싸하도록 함.
	/// </summary>
	protected override void RangedWeaponFireInOwnerDirection()
	{
		SlugController controller = StateController.Owner.Controller as SlugController;
		// Only the skeleton flip decides the direction here: flipped means left, otherwise right.
		MSDirection direction = (StateController.Owner.MainModel.skeleton.flipX == true) ? MSDirection.Left : MSDirection.Right;
		RangedWeapon.Fire (direction);
	}

	protected override void SetAnimType()
	{
		var weapons = MSUtil.FindComponentsInChildren_Parent<MSWeapon>(gameObject);
		for (int i = 0; i < weapons.Length; ++i)
		{
			// The knife's AnimType feeds melee names; any other weapon's AnimType feeds shot
			// names, and the last one found wins.
			if (weapons[i].Property.AttackType == (int)AttackType.Slug_Melee_Knife)
				m_animType = weapons[i].Property.AnimType;
			else
				m_secondAnimType = weapons[i].Property.AnimType;
		}
	}
	
	protected override void CreateAnimationName()
	{
		var stringBuilder = new System.Text.StringBuilder(30);

		StateType stateType = StateController.ReservedState;
		StateType currStateType = StateController.CurBaseStateType;


		// Once the attack flag is removed, a reserved state of None falls back to the current base
		// state.
		RemoveAttackStateType(ref stateType);

		stringBuilder.Append(stateType == StateType.None ? currStateType : stateType);
		stringBuilder.Append("Shot");
		stringBuilder.Append("_");

		// Melee names drop Up from the direction before it is converted to text.
		if (StateController.ReservedState.HasValue(StateType.Melee))
			RemoveDirectionUpFromCurDirection();

		stringBuilder.Append(ConvertDirectionToString());
		
		stringBuilder.Append("_");

		// The name ends with the melee type for a reserved Melee and with the shot type otherwise.
		// For example, base state S gives S + "Shot_" + direction + "_" + type; the suffix is left
		// off when the type is empty.
		if (StateController.ReservedState.HasValue(StateType.Melee))
		{
			if (string.IsNullOrEmpty(m_animType) == false)
				stringBuilder.Append(m_animType);
		}
		else
		{
			if (string.IsNullOrEmpty(m_secondAnimType) == false)
				stringBuilder.Append(m_secondAnimType);
		}
		
		AnimationName = stringBuilder.ToString();
	}


}
