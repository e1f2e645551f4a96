/*
 * Runs a boss whose patterns are started by the Start_Pattern overrides and advanced by Spine
 * events, animation completions and per-frame checks in Update. Pattern 1 fires two weapon groups
 * in alternating volleys. Pattern 2 marks the ground under the hero and fires Attack2 there on the
 * "Action2" event. Pattern 3 is a dash through three animations that ends, on "Action3", in
 * knockback and an earthquake effect; it also arms stun flags that Update applies once each target
 * is on the ground. Patterns 4 and 5 charge the hero and fire the close weapon on arrival.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Spine;

public class RedPantherMK2 : MSBossBase
{
	/// <summary>
	/// Looked up in OnEnable; Update copies its placement onto weaponPointBoneBTrans every frame.
	/// </summary>
	private Bone _weaponPointBoneB;

	public Transform weaponPointBoneBTrans;


	/// <summary>
	/// Two weapon groups fired in turn by Delay_Attack1, each set up in Start with Attack1_Damage.
	/// </summary>
	public MSWeapon[] Attack1_1;
	public MSWeapon[] Attack1_2;

	/// <summary>
	/// Rounds in pattern 1; each round fires both groups half a second apart, so 3 rounds take 3
	/// seconds.
	/// </summary>
	public int attackCount = 3;

	public int attackChangeCount = 0;

	/// <summary>
	/// Ground point under the hero, set by CreateTargettingEffect and fired at on "Action2"; it
	/// keeps its earlier value when the ray finds no ground.
	/// </summary>
	private Vector3 Attack2Position;

	public MSWeapon Attack2;
	public int splashDamage = 0;

	public float splashPushDistance;

	public float splashPushDistanceMove;

	public float attackmovespeed = 800;

	public GameObject[] tagerAction_A_1;

	public GameObject[] tagerAction_A_2;

	public SkeletonAnimation bottomEffect;

	public SkeletonAnimation rightEffect;

	public GameObject attackEffect;

	public ParticleSystem m_EffectTargeting;

	public MSWeapon m_StunWeapon;

	/// <summary>
	/// Set when the dash reaches its target and Attack_C_Type3 starts, so UpdateAttack3 triggers
	/// only once; "Action3" clears it.
	/// </summary>
	private bool m_StartAttack3Animaion = false;

	protected override void Awake()
	{
		base.Awake();

		// Start_Pattern_1, DelayAttack2 and Start_Pattern_3 play the first three names as
		// animations.
		this.m_strPattern1Name = "Attack1";				//기본-젓은 마신칼 발사
		this.m_strPattern2Name = "Attack2";				//장풍 패턴
		this.m_strPattern3Name = "Attack_C_Type1";		//마신칼 베기 	시작
		this.m_strPattern4Name = "Attack_C_Type2";		//     "             진행
		
		this.m_strSummonSound = "boss_bluepanther_summon";
		this.m_strIdleSound = "boss_bluepanther_idle";
		this.m_Attack1Sound = "boss_bluepanther_attack01";
		this.m_Attack2Sound = "boss_bluepanther_attack02";
		this.m_Attack3Sound = "boss_bluepanther_attack03";
		this.m_Attack4Sound = "boss_bluepanther_attack04";
		this.m_DieSound = "boss_bluepanther_die";
	}

	public override void OnEnable()
	{
		base.OnEnable();

		this._weaponPointBoneB = this.skeletonAnim.skeleton.FindBone("Weapon_Point_B");
		this._closeRange = false;

		// The targeting marker stays hidden until pattern 2 places it.
		this.m_EffectTargeting.gameObject.SetActive(false);
	}
	
	public override void Start()
	{
		base.Start();

		foreach (var weapon in Attack1_1)
		{
			weapon.OwnerDamage = this.Attack1_Damage;
			weapon.MSObjectType = EnemyData.Info.BossType;
			weapon.Property = MSEnemyWeaponInfoTable.Get(weapon.Property.WeaponIndex);
		}
		
		foreach (var weapon in Attack1_2)
		{
			weapon.OwnerDamage = this.Attack1_Damage;
			weapon.MSObjectType = EnemyData.Info.BossType;
			weapon.Property = MSEnemyWeaponInfoTable.Get(weapon.Property.WeaponIndex);
		}

		this.Attack2.gameObject.SetActive(true);
		this.Attack2.OwnerDamage = this.Attack2_Damage;
		this.Attack2.Property = MSEnemyWeaponInfoTable.Get(this.Attack2.Property.WeaponIndex);
		this.Attack2.MSObjectType = EnemyData.Info.BossType;

		// The "Action3" handler sets the stun flags, and Update clears them once the stun is
		// applied.
		this.m_HeroStun = false;
		this.m_SlugStun = false;
		this.m_HeroKnockBack = false;
		this.m_SlugKnockBack = false;

		if(this.m_StunWeapon != null)
		{
			// UpdateAttack3 and UpdateAttack4 use this weapon's x position as the arrival test for
			// leftward moves.
			this.m_StunWeapon.MSObjectType = EnemyData.Info.BossType;
		}
	}

	protected override void OnAnimationEvent(object sender, Spine.EventTriggeredArgs e)
	{
		base.OnAnimationEvent(sender, e);

		switch(e.Event.Data.Name)
		{
		case "Action1":
			break;

		case "Action2":
			// Aims at the stored ground point, fires leftward and hides the marker once the shot
			// is out.
			this.Attack2.FireTarget(this.Attack2Position);
			this.Attack2.Fire(MSDirection.Left);

			this.PlaySound(this.m_Attack2Sound);

			this.m_EffectTargeting.gameObject.SetActive(false);

			break;

		case "Action3":
			// During the dash, each target not already knocked back is knocked back, and both stun
			// flags are set so Update stuns the targets once they land. Outside the dash the event
			// knocks back only, with CloseDamage. Both branches return to the appear position and
			// play the earthquake effect.
			if(this.state == State.Attack3)
			{
				CameraShake._instance.Shake(CameraShake.Axis.Both, 0.05f, 0.1010f);

				if(this.m_HeroKnockBack == false && this.GetHeroTrans() != null)
				{
					this.KnockBack(m_HeroGameObject.transform, this.Attack3_Damage, -1000, 1000);
				}

				if(this.m_SlugKnockBack == false)
				{
					if(this.GetSlugTrans() != null && m_SlugGameObject != null)
					{
						this.KnockBack(m_SlugGameObject.transform, this.Attack3_Damage, -1000, 1000);
					}
				}

				// Clearing the flags lets the next dash trigger Attack_C_Type3 again and allows
				// knockback again.
				this.m_StartAttack3Animaion = false;
				this.m_HeroKnockBack = false;
				this.m_SlugKnockBack = false;

				this.m_HeroStun = true;
				this.m_SlugStun = true;

				this.GoToAppearPosition();
			}
			else
			{
				this.KnockBack(this.CloseDamage, -1000, 1000);
				this.GoToAppearPosition();
			}

			this.bottomEffect.state.SetAnimation(1, "Fire_Earthquake", false);

			break;

		case "Attack_C":
			break;

		}
	}
	public override void OnAnimationComplete(object sender, Spine.CompleteArgs e)
	{
		base.OnAnimationComplete(sender, e);
		switch(sender.ToString())
		{
		case "Attack1":
			break;

		case "Attack2":
			this.GoToAppearPosition();
			break;

		case "Attack_C":
			this.GoToAppearPosition();
			break;

		case "Attack_C_Type1":
			// With no hero there is no dash target, so the boss returns instead of starting
			// Attack_C_Type2.
			if(this.GetHeroTrans() == null)
			{
				this.GoToAppearPosition();
				break;
			}
			this.SetAnimation(0, "Attack_C_Type2", false);
			this.attackEffect.SetActive(true);
			// Dashes toward the hero's current position at attackmovespeed, always in the Left
			// direction; UpdateAttack3 watches for arrival.
			this.Move(MSBossBase.MoveDirection.Left, this.attackmovespeed, this.GetHeroTrans().position);
			break;

		case "Attack_C_Type2":
			break;

		case "Attack_C_Type3":
			this.GoToAppearPosition();
			break;
		}
	}

	protected override void Update()
	{
		if(m_bBossAppear == false)
		{
			return;
		}



		base.Update();

		UpdateTransformByBone(weaponPointBoneBTrans, this._weaponPointBoneB);

		// Attack3 and Attack4 check every frame whether the dash or charge has reached its target.
		switch(state)	 
		{
		case State.Attack3:
			this.UpdateAttack3();
			break;

		case State.Attack4:
			this.UpdateAttack4();
			break;

		case State.CloseAttack:
			break;
		}

		// The marker hides itself once its particles stop, even if the shot never fired.
		if(this.m_EffectTargeting != null && this.m_EffectTargeting.isStopped)
		{
			this.m_EffectTargeting.gameObject.SetActive(false);
		}

		if(m_HeroStun == true)
		{
			if(this.GetHeroTrans() != null)
			{
				Locomotion locomotion = m_HeroGameObject.GetComponent<Locomotion>();
				if(locomotion != null)
				{
					// The stun waits until the knocked-back target is grounded; clearing the flag
					// applies it once per slam. The slug branch below works the same way.
					if(locomotion.IsGrounded == true)
					{
						var actionDebuff = GComponentUtil.GetComponentInMSComponentObject<ActionDebuff>(m_HeroGameObject.transform);
						actionDebuff.DebuffStun(0, 2.5f, 100);
						m_HeroStun = false;
					}
				}
			}
		}

		if(m_SlugStun == true)
		{
			if(this.GetSlugTrans() != null)
			{
				if (m_SlugGameObject != null)
				{
					Locomotion locomotion = m_SlugGameObject.GetComponent<Locomotion>();
					if(locomotion != null)
					{
						if(locomotion.IsGrounded == true)
						{
							var actionDebuff = GComponentUtil.GetComponentInMSComponentObject<ActionDebuff>(this.m_SlugGameObject.transform);
							actionDebuff.DebuffStun(0, 2.5f, 100);
							this.m_SlugStun = false;
						}
					}
				}
			}
		}
	}

	public void StartDelay()
	{
		state = State.Idle;
	}

	protected override void Start_Pattern_1()
	{
		this.MoveStop();
		base.Start_Pattern_1();
		this.skeletonAnim.timeScale = 1;
		this.SetAnimation(0, m_strPattern1Name, false);
		this.Attack1_Fire();
	}
	
	private void Attack1_Fire()
	{
		StartCoroutine (Delay_Attack1 ());
	}

	IEnumerator Delay_Attack1()
	{
		// attackCount 3 gives six volleys over three seconds; with 0 the boss returns at once. The
		// sound plays once for each weapon fired.
		int i = 0;
		while(i < attackCount)
		{
			foreach (var weapon in this.Attack1_1)
			{
				weapon.Fire();
				this.PlaySound(this.m_Attack1Sound);
			}
			this.rightEffect.state.SetAnimation(1, "Fire_Gatling", false);
			yield return new WaitForSeconds(0.5f);
			foreach (var weapon in this.Attack1_2)
			{
				weapon.Fire();
				this.PlaySound(this.m_Attack1Sound);
			}
			this.rightEffect.state.SetAnimation(1, "Fire_Gatling", false);
			yield return new WaitForSeconds(0.5f);
			++i;	
		}

		// Reached only after the last volley's half-second wait.
		this.GoToAppearPosition();
	}

	protected override void Start_Pattern_2()
	{
		this.MoveStop();

		base.Start_Pattern_2();
		this.skeletonAnim.timeScale = 1f;
		CreateTargettingEffect();
	}

	private void CreateTargettingEffect()
	{
		// Without a hero, neither the marker nor the Attack2 animation starts.
		if (this.GetHeroTrans() != null)
		{
			// The ray starts 50 units above the hero and reaches down without limit, so the first
			// ground below the hero is found on the DetectRayGround layer at any height.
			Vector3 vec = new Vector3(this.GetHeroTrans().position.x, this.GetHeroTrans().position.y + 50, this.GetHeroTrans().position.z);
			Ray ray = new Ray(vec, Vector3.down);
			RaycastHit hit;
			if (Physics.Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("DetectRayGround")))
			{
				// Only a hit tagged Ground moves the marker and the target point.
				if(hit.collider.CompareTag("Ground"))
				{
					m_EffectTargeting.gameObject.SetActive(true);
					m_EffectTargeting.transform.position = hit.point;
					Attack2Position = hit.point;
				}
			}
			// The Attack2 animation starts half a second later, whether or not ground was found.
			StartCoroutine(DelayAttack2());
		}
	}

	IEnumerator DelayAttack2() {
		yield return new WaitForSeconds(0.5f);
		this.SetAnimation(0, m_strPattern2Name, false);
	}

	protected override void Start_Pattern_3()
	{
		this.MoveStop();
		base.Start_Pattern_3();
		// When Attack_C_Type1 completes, OnAnimationComplete starts the dash.
		this.SetAnimation(0, this.m_strPattern3Name, false);
	}

	private void UpdateAttack3()
	{
		if(this.m_StartAttack3Animaion == true)
		{
			return;
		}

		// A rightward move arrives when the target x is at or left of the boss. A leftward move
		// arrives when the target x exceeds the stun weapon's x minus 100: a target at 500 with
		// the stun weapon at 580 arrives, since 500 > 480.
		if(this.m_Direction == MoveDirection.Right)
		{
			if(this.m_vTargetPos.x <= this.transform.position.x)
			{
				this.PlaySound(m_Attack3Sound);

				this.attackEffect.SetActive(false);

				this.SetAnimation(0, "Attack_C_Type3", false);
				CameraShake._instance.Shake(CameraShake.Axis.Both, 0.05f, 0.1010f);
				this.m_StartAttack3Animaion = true;
			}
		}
		else
		if(this.m_Direction == MoveDirection.Left)
		{
			if(this.m_vTargetPos.x > this.m_StunWeapon.transform.position.x - 100)
			{
				this.PlaySound(m_Attack3Sound);

				this.attackEffect.SetActive(false);

				this.SetAnimation(0, "Attack_C_Type3", false);
				CameraShake._instance.Shake(CameraShake.Axis.Both, 0.05f, 0.1010f);


				this.m_StartAttack3Animaion = true;
			}
		}
	}

	protected override void Start_Pattern_4()
	{
		this.MoveStop();
		base.Start_Pattern_4();
		
		// Charges toward the hero's current position at Attack4_Speed, always in the Left
		// direction; UpdateAttack4 fires on arrival.
		this.Move(MSBossBase.MoveDirection.Left, this.Attack4_Speed, this.GetHeroTrans().position);
	}
	
	private void UpdateAttack4()
	{
		// Same arrival tests as UpdateAttack3, but without the 100-unit margin or the once-only
		// flag.
		if(this.m_Direction == MoveDirection.Right)
		{
			if(this.m_vTargetPos.x <= this.transform.position.x)
			{
				this.PlaySound(m_Attack4Sound);
				
				this.CloseWeapon.Fire();

				this.GoToAppearPosition();
			}
		}
		else
		if(this.m_Direction == MoveDirection.Left)
		{
			if(this.m_vTargetPos.x > this.m_StunWeapon.transform.position.x)
			{
				this.PlaySound(m_Attack4Sound);
				
				this.CloseWeapon.Fire();

				this.GoToAppearPosition();
			}
		}
	}

	protected override void Start_Pattern_5()
	{
		// Pattern 5 reuses the pattern 4 charge.
		this.Start_Pattern_4();
	}

	protected override void Start_RangeAttack()
	{
		// A target already within RangeAttack_Radius gets pattern 1 at once.
		if(RangeSearch(RangeAttack_Radius) == true)
		{
			this.Start_Pattern_1();
			return;
		}
		
		// Otherwise the method stores pattern 1 with its delay and range, reserves Attack1 and
		// enters Search. The boss then walks toward the closest target at Attack1_Speed.
		this.m_fSelectAttackDelay = this.Attack1DelayTime;
		this.m_fSelectAttackRange = this.RangeAttack_Radius;

		this.AttackSelectDelegate = this.Start_Pattern_1;
		this.reserveState = State.Attack1;
		this.state = State.Search;
		this.m_bRangeSearching = true;

		Transform transTarget = this.GetCloseTarget();
		MoveDirection dir = this.GetDir(transTarget.position);
		Move(dir, this.Attack1_Speed, transTarget.position);
	}
}
