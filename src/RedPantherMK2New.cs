/*
 * Drives a boss with four attack patterns by reacting to Spine animation events and animation
 * completions. Start caches the "Weapon_Point_B" bone and skills 504, 505 and 506 from BossObject,
 * and Update copies that bone onto weaponPointBoneBTrans each frame so shots leave from the
 * animated gun. Pattern 1 runs a coroutine of volleys at two sets of target objects. Pattern 2
 * marks the ground under the hero, then plays Attack2, whose "Action2" event fires Skill2 at the
 * marked point. Patterns 3 and 4 charge left toward the hero while Update tests for arrival, and
 * most attacks end in GoToAppearPosition.
 */
using UnityEngine;
using System.Collections;
using Spine;
using Spine.Unity;
using System.Collections.Generic;
using DarkTonic.MasterAudio;

public class RedPantherMK2New : MSBossBaseNew {

	#region define attack1
	Bone _weaponPointBoneB;
	public Transform weaponPointBoneBTrans;
	Skill Skill1;
	public int attackChangeCount;
	public GameObject[] tagerAction_A_1;
	public GameObject[] tagerAction_A_2;	
	public int attackCount = 3;

	#endregion define attack1

	#region define attack2
	private Vector3 Attack2Position;
	public GameObject Attack2;
	Skill Skill2;
	public int splashDamage;
	public float splashPushDistance;
	public float splashPushDistanceMove;
	public SkeletonAnimation bottomEffect;
	public SkeletonAnimation rightEffect;
	public GameObject attackEffect;
	#endregion define attack2
	#region targeting
	public ParticleSystem m_EffectTargeting;
	#endregion targeting

	public float attackmovespeed = 800f;
	public GameObject m_StunWeapon;

	/// <summary>
	/// Set once the pattern 3 charge reaches its stop point so UpdateAttack3 does not restart the
	/// end animation every frame; the "Action3" event clears it.
	/// </summary>
	bool m_StartAttack3Animaion;
	
	protected override void Awake ()
	{
		base.Awake ();

		m_strPattern1Name = "Attack1";
		m_strPattern2Name = "Attack2";
		m_strPattern3Name = "Attack_C_Type1";
		m_strPattern4Name = "Attack_C_Type2";

		m_strSummonSound = "boss_bluepanther_summon";
		m_strIdleSound = "boss_bluepanther_idle";

		m_Attack1Sound = "boss_bluepanther_attack01";
		m_Attack2Sound = "boss_bluepanther_attack02";
		m_Attack3Sound = "boss_bluepanther_attack03";
		m_Attack4Sound = "boss_bluepanther_attack04";

		m_DieSound = "boss_bluepanther_die";
	}
	
	public override void OnEnable ()
	{
		base.OnEnable ();
		
		_closeRange = false;
		// Hides the targeting marker on every enable so a marker from an earlier fight is not left
		// showing.
		m_EffectTargeting.gameObject.SetActive ( false );
	}
	
	public override void Start()
	{
		base.Start ();
		Attack2.gameObject.SetActive ( true );

		m_HeroStun = false;
		m_SlugStun = false;
		m_HeroKnockBack = false;
		m_SlugKnockBack = false;

		_weaponPointBoneB = skeletonAnim.skeleton.FindBone ("Weapon_Point_B");		
		CloseWeapon = this.BossObject.GetSkill (506);
		Skill1 = this.BossObject.GetSkill (504);
		Skill2 = this.BossObject.GetSkill (505);
	}

	protected override void OnAnimationEvent(object sender, Spine.EventTriggeredArgs e)
	{
		base.OnAnimationEvent(sender, e);

		switch(e.Event.Data.Name){
		case "Action1":
			break;		
		case "Action2":
			// Aims at the point saved by CreateTargettingEffect; that point is only written when
			// the ground raycast hits, so otherwise the previous value is used.
			float Attack2Angle = MSUtil.GetAngle(Attack2.transform.position, Attack2Position);
			BossObject.SkillDirection.localRotation = Quaternion.Euler(new Vector3(0, 0, Attack2Angle));
			Skill2.SetCastTargetPos(Attack2Position);
			Skill2.Trigger(Attack2.transform.position);
			PlaySound( m_Attack2Sound );
			m_EffectTargeting.gameObject.SetActive(false);
			break;
		case "Action3":
			// During pattern 3 this event ends the charge and sets the stun flags; in every state
			// it returns the boss and fires CloseWeapon with zero rotation.
			if (state == State.Attack3) {
				CameraShake._instance.Shake ( CameraShake.Axis.Both, 0.05f, 0.101f );
				m_StartAttack3Animaion = false;

				m_HeroKnockBack = false;
				m_SlugKnockBack = false;
				m_HeroStun = true;
				m_SlugStun = true;
				GoToAppearPosition ();
			} else {
				GoToAppearPosition();
			}
			BossObject.SkillDirection.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
			CloseWeapon.Trigger( BossObject.SkillDirection.transform.position );
			bottomEffect.state.SetAnimation(1, "Fire_Earthquake", false);
			break;
		case "Attack_C":
			break;
		}
	}

	public override void OnAnimationComplete(object sender, Spine.CompleteArgs e)
	{
		base.OnAnimationComplete(sender, e);

		// The cases match animation names given to SetAnimation; Attack_C_Type1 from pattern 3
		// chains into Attack_C_Type2 plus the leftward charge at attackmovespeed.
		switch(sender.ToString()){
		case "Attack1":

			break;
		case "Attack2":
			GoToAppearPosition();
			break;
		case "Attack_C":
			GoToAppearPosition();
			break;
		case "Attack_C_Type1":
		{
			SetAnimation(0, "Attack_C_Type2", false);					
			attackEffect.SetActive(true);
			Move ( MoveDirection.Left, attackmovespeed, GetHeroTrans().position );
		}
			break;
		case "Attack_C_Type2":
			break;
		case "Attack_C_Type3":
			GoToAppearPosition();
			break;

		}
	}

	protected override void Update()
	{
		// Until the boss has appeared, nothing runs, base.Update included.
		if ( !m_bBossAppear )
			return;

		base.Update();
		
		UpdateTransformByBone ( weaponPointBoneBTrans, _weaponPointBoneB );
		
		switch ( state )
		{
		case State.Attack3:
			UpdateAttack3();
			break;
		case State.Attack4:
			UpdateAttack4();
			break;
		case State.CloseAttack:
			break;
		}

		// Hides the marker once its particles have finished, even when Action2 never fired.
		if ( m_EffectTargeting != null && m_EffectTargeting.isStopped )
		{
			m_EffectTargeting.gameObject.SetActive ( false );
		}
	}
	public void StartDelay()
	{
		state = State.Idle;
	}
	protected override void Start_Pattern_1()
	{
		MoveStop();

		base.Start_Pattern_1();
		
		skeletonAnim.timeScale = 1.0f;
		SetAnimation(0, m_strPattern1Name, false);
		Attack1_Fire();
	}
	
	void Attack1_Fire()
	{
		StartCoroutine(Delay_Attack1());
	}

	/// <summary>
	/// Each of attackCount rounds fires one shot at each of the first four tagerAction_A_1 objects,
	/// waits 0.5 s, then does the same for tagerAction_A_2; both arrays need at least four entries.
	/// With the default of 3 this is 24 shots over 3 seconds.
	/// </summary>
	IEnumerator Delay_Attack1()
	{
		for(int i = 0; i < attackCount; i++)
		{
			for(int k = 0; k < 4; k++)
			{
				float angle = MSUtil.GetAngle(weaponPointBoneBTrans.position, tagerAction_A_1[k].transform.position);
				BossObject.SkillDirection.localRotation = Quaternion.Euler(new Vector3(0, 0, angle));
				Skill1.Trigger(weaponPointBoneBTrans.position);
				PlaySound( m_Attack1Sound );
			}
			rightEffect.state.SetAnimation(1, "Fire_Gatling", false);
			yield return new WaitForSeconds(0.5f);
			for(int k = 0; k < 4; k++)
			{
				float angle = MSUtil.GetAngle(weaponPointBoneBTrans.position, tagerAction_A_2[k].transform.position);
				BossObject.SkillDirection.localRotation = Quaternion.Euler(new Vector3(0, 0, angle));
				Skill1.Trigger(weaponPointBoneBTrans.position);
				PlaySound( m_Attack1Sound );
			}
			rightEffect.state.SetAnimation(1, "Fire_Gatling", false);
			yield return new WaitForSeconds(0.5f);
		}
		GoToAppearPosition();
	}

	protected override void Start_Pattern_2()
	{
		MoveStop();

		base.Start_Pattern_2();

		skeletonAnim.timeScale = 1.0f;
		CreateTargettingEffect();
	}

	void CreateTargettingEffect()
	{
		if(GetHeroTrans() != null)
		{
			// The ray starts 50 units above the hero, so a hero standing on the ground still has
			// ground below the ray origin.
			Vector3 heroTrans = new Vector3( GetHeroTrans().position.x, GetHeroTrans().position.y + 50, GetHeroTrans().position.z);
			Ray ray1 = new Ray(heroTrans, Vector3.down);
			RaycastHit infoH;
			// Only colliders on the DetectRayGround layer are hit, and the hit must also be tagged
			// Ground before the marker is placed.
			if ( Physics.Raycast(ray1.origin, ray1.direction, out infoH, Mathf.Infinity, 1 << LayerMask.NameToLayer("DetectRayGround")) )
			{
				if (infoH.collider.CompareTag("Ground"))
				{
					m_EffectTargeting.gameObject.SetActive(true);
					m_EffectTargeting.transform.position = infoH.point;
					Attack2Position = infoH.point;
				}
			}else{

			}
			// Runs whether or not the ground was found, so the Attack2 animation always follows
			// after 0.5 s.
			StartCoroutine( DelayAttack2() );
		}else{

		}
	}

	IEnumerator DelayAttack2()
	{
		yield return new WaitForSeconds(0.5f);
		SetAnimation(0, m_strPattern2Name, false);
	}
	

	protected override void Start_Pattern_3()
	{
		MoveStop();

		base.Start_Pattern_3();

		SetAnimation(0, m_strPattern3Name, false);
		
	}

	void UpdateAttack3()
	{
		if ( m_StartAttack3Animaion )
			return;

		if ( m_Direction == MoveDirection.Right )
		{
			// Moving right, the charge ends once the boss reaches the target x.
			if ( m_vTargetPos.x <= transform.position.x)
			{
				PlaySound( m_Attack3Sound );
				attackEffect.SetActive(false);
				SetAnimation(0, "Attack_C_Type3", false);

				CameraShake._instance.Shake ( CameraShake.Axis.Both, 0.05f, 0.101f );

				m_StartAttack3Animaion = true;
			}
		}else if ( m_Direction == MoveDirection.Left ){
			// Moving left, the charge ends once the target x is greater than 100 units left of
			// m_StunWeapon.
			if ( m_vTargetPos.x > m_StunWeapon.gameObject.transform.position.x - 100.0f )
			{
				PlaySound( m_Attack3Sound );		
				attackEffect.SetActive(false);
				SetAnimation(0, "Attack_C_Type3", false);

				CameraShake._instance.Shake ( CameraShake.Axis.Both, 0.05f, 0.101f );

				m_StartAttack3Animaion = true;
			}
		}
	}

	protected override void Start_Pattern_4()
	{
		MoveStop();
		
		base.Start_Pattern_4();
		
		// Charges left toward the hero at Attack4_Speed; UpdateAttack4 tests the same arrival
		// rules as pattern 3, without the 100-unit margin.
		Move ( MoveDirection.Left, Attack4_Speed, GetHeroTrans().position );
	}
	void UpdateAttack4()
	{
		if ( m_Direction == MoveDirection.Right )
		{
			if ( m_vTargetPos.x <= transform.position.x)
			{
				PlaySound( m_Attack4Sound );				
				// CloseWeapon fires from the world origin here, not from the skill direction.
				CloseWeapon.Trigger(new Vector3(0,0,0));
				GoToAppearPosition();
			}
		}else if ( m_Direction == MoveDirection.Left ){
			if ( m_vTargetPos.x > m_StunWeapon.gameObject.transform.position.x)
			{				
				PlaySound( m_Attack4Sound );				
				CloseWeapon.Trigger(new Vector3(0,0,0));
				GoToAppearPosition();
			}
		}
	}

	protected override void Start_Pattern_5()
	{
		// Pattern 5 is the same charge as pattern 4.
		Start_Pattern_4();
	}

	protected override void Start_RangeAttack()
	{
		// When a target is already within RangeAttack_Radius, pattern 1 starts at once; otherwise
		// the boss enters Search with Attack1 reserved and moves toward the closest target.
		if ( RangeSearch(RangeAttack_Radius) )
		{
			Start_Pattern_1();
			return;
		}
		
		m_fSelectAttackDelay = Attack1DelayTime;
		m_fSelectAttackRange = RangeAttack_Radius;

		AttackSelectDelegate = this.Start_Pattern_1;
		reserveState = State.Attack1;
		state = State.Search;
		m_bRangeSearching = true;
		
		Transform target = GetCloseTarget();
		
		MoveDirection moveDirection = GetDir(target.position);
		
		Move ( moveDirection, Attack1_Speed, target.position);
	}
}
