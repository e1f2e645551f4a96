/*
 * Drives a gravity-free boss that cycles through three Spine-animated attacks. After appearing it
 * idles for half a second, starts the battle and opens with attack 1. Each attack ends in getSkill
 * with its own number: attack 1 after its ninth drop, attacks 2 and 3 when their animation
 * completes. getSkill waits attack_rate seconds and picks one of the other two attacks at random.
 * Named Spine events fire the weapons: a shuffled rain of drops from weapon 4, two lasers from
 * weapons 1 and 2 that Update keeps aligned to the rotate bone, and missiles from weapon 3. Below
 * half health, attacks 2 and 3 switch to their rage variants.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Spine;
using Holoville.HOTween;

public class OptimusPrime : MSBossBase
{
	/// <summary>
	/// OnAnimationComplete compares the finished animation's name against these constants, so each
	/// must match a Spine animation name exactly.
	/// </summary>
	private const string attack1 = "Shot_1";
	private const string attack2_left = "Shot_3";
	private const string attack2_right = "Shot_4";
	private const string attack2_left_rage = "KBShot_3";
	private const string attack2_right_rage = "KBShot_4";
	private const string attack3 = "Shot_2";
	private const string attack3_rage = "KBShot_2";

	/// <summary>
	/// Looked up in OnEnable; Update copies each bone's placement onto the matching weapon
	/// transform A to C every frame.
	/// </summary>
	private Bone _weaponPointBoneA;
	private Bone _weaponPointBoneB;
	private Bone _weaponPointBoneC;

	public Transform weaponBoneATrans;
	public Transform weaponBoneBTrans;
	public Transform weaponBoneCTrans;
	/// <summary>
	/// No bone drives D; its weapon fires from positions computed in dropAttack.
	/// </summary>
	public Transform weaponBoneDTrans;

	MSWeapon skill_weapon_1;
	MSWeapon skill_weapon_2;
	MSWeapon skill_weapon_3;
	MSWeapon skill_weapon_4;

	/// <summary>
	/// Seconds randomSkill waits before starting the next attack.
	/// </summary>
	float attack_rate = 1f;
	/// <summary>
	/// Number of attacks randomSkill picks from; values 0 to 2 map to startAttack1 to startAttack3.
	/// </summary>
	int skill_num = 3;

	/// <summary>
	/// Pool of slot numbers 0 to 9 that randomPosition drains while building the shuffled order in
	/// randomPositionList.
	/// </summary>
	List<int> positionList = new List<int>();
	List<int> randomPositionList = new List<int>();

	/// <summary>
	/// Set by changeAttackRate once health falls below half and never cleared, so the rage
	/// animations stay for the rest of the fight.
	/// </summary>
	bool is_rage = false;

	/// <summary>
	/// Drops fired in the current rain; indexes randomPositionList and resets to 0 after the ninth.
	/// </summary>
	int dropAttack_times = 0;

	/// <summary>
	/// Objects returned by the last laser shot, kept so Update can steer them and clearLaser can
	/// hide them.
	/// </summary>
	GameObject laser_1;
	GameObject laser_2;

	public override void BossAppear()
	{
		base.BossAppear();
		// With gravity off and a zero move direction, locomotion leaves the boss where it is
		// placed.
		this.locomotion.EnableGravity(false);
		this.locomotion.IsStage = false;

		this.locomotion.moveDirection.x = 0.0f;
		this.locomotion.moveDirection.y = 0.0f;
	}

	public override void BossPreAppear()
	{
		// Runs the appear setup and jumps straight to the appear point, so there is no entry
		// movement before the first attack.
		this.BossAppear();
		this.transform.position = this.appearTran.position;
		SetAnimation (0, "Idle", true);
		state = State.Idle;
		this.UpdateAppearMove();
	}

	protected override void UpdateAppearMove()
	{
		this.transform.position = this.appearTran.position;

		// Clearing the ignore flags makes the boss searchable and targetable; the half-second idle
		// then starts the fight.
		EnemyData.IgnoreSearch = false;
		EnemyData.IgnoreTarget = false;
		MoveStop();
		state = State.Idle;
		StartCoroutine(SetIdle(0.5f));
	}

	protected override IEnumerator SetIdle(float t)
	{
		BasicDelayTime = t;
		SetAnimation(0, "Idle", true);
		yield return new WaitForSeconds(t);
		// Boss mode uses its own battle start instead of the normal one; either way the fight
		// opens with attack 1.
		if(UIBossMode.IsBossMode == false)				
		{
			SetBossStart();
		}
		else
		{
			StartBossModeBattle();
		}
		startAttack1();
	}

	public override void OnEnable()
	{
		base.OnEnable();

		_weaponPointBoneA = this.skeletonAnim.skeleton.FindBone("Weapon_Point1");
		_weaponPointBoneB = this.skeletonAnim.skeleton.FindBone("Weapon_Point2");
		_weaponPointBoneC = this.skeletonAnim.skeleton.FindBone("Weapon_Point3");
	}

	public override void Start()
	{
		base.Start();

		skill_weapon_1 = weaponBoneATrans.gameObject.GetComponent<MSWeapon>();
		// Replaces the weapon's property with the table entry for its own index, then tags it with
		// the boss type and the damage of the matching attack.
		skill_weapon_1.Property = MSEnemyWeaponInfoTable.Get(skill_weapon_1.Property.WeaponIndex);
		skill_weapon_1.MSObjectType = EnemyData.Info.BossType;
		skill_weapon_1.OwnerDamage = Attack1_Damage;

		skill_weapon_2 = weaponBoneBTrans.gameObject.GetComponent<MSWeapon>();
		skill_weapon_2.Property = MSEnemyWeaponInfoTable.Get(skill_weapon_2.Property.WeaponIndex);
		skill_weapon_2.MSObjectType = EnemyData.Info.BossType;
		skill_weapon_2.OwnerDamage = Attack2_Damage;

		skill_weapon_3 = weaponBoneCTrans.gameObject.GetComponent<MSWeapon>();
		skill_weapon_3.Property = MSEnemyWeaponInfoTable.Get(skill_weapon_3.Property.WeaponIndex);
		skill_weapon_3.MSObjectType = EnemyData.Info.BossType;
		skill_weapon_3.OwnerDamage = Attack3_Damage;

		skill_weapon_4 = weaponBoneDTrans.gameObject.GetComponent<MSWeapon>();
		skill_weapon_4.Property = MSEnemyWeaponInfoTable.Get(skill_weapon_4.Property.WeaponIndex);
		skill_weapon_4.MSObjectType = EnemyData.Info.BossType;
		skill_weapon_4.OwnerDamage = Attack4_Damage;
	}

	void dropAttack()
	{
		// The slot comes from the shuffled order. x steps 100 units right from 600 left of the
		// appear point: slot 0 lands at appear.x - 600 and slot 9 at appear.x + 300, both 500
		// units above it.
		int randomIndex = randomPositionList[dropAttack_times];
		Vector3 targetPosition = new Vector3(appearTran.position.x - 600f + 100 * randomIndex,appearTran.position.y + 500f,-20f);
		skill_weapon_4.Fire(targetPosition,MSDirection.Down);
		dropAttack_times++;
		// Only nine of the ten shuffled slots are used, so one random slot gets no drop in each
		// rain.
		if(dropAttack_times == 9)
		{
			dropAttack_times = 0;
			CancelInvoke("dropAttack");
			// Ends the rain as attack 1, so the next attack is 2 or 3.
			getSkill();
		}
	}

	void initPositionList()
	{
		for(int i = 0; i < 10 ;i++)
		{
			// The previous shuffle removed every entry, so afterwards the list holds exactly 0 to
			// 9.
			positionList.Add(i);
		}
		randomPositionList.Clear();
	}

	void randomPosition()
	{
		initPositionList();
		while(positionList.Count > 0)
		{
			// Drawing and removing at random yields a permutation of the ten slots; the integer
			// Random.Range excludes its upper bound.
			int randomIndex = Random.Range(0,positionList.Count);
			randomPositionList.Add(positionList[randomIndex]);
			positionList.RemoveAt(randomIndex);
		}
	}

	IEnumerator randomSkill(int attackNum)
	{
		yield return new WaitForSeconds(attack_rate);
		List<int> skillNumList = new List<int>(skill_num);
		for(int i = 0 ; i < skill_num; i++)
		{
			skillNumList.Add(i);
		}
		// Drops the attack that just ended: attackNum 2 leaves [0, 2], so no attack runs twice in
		// a row. attackNum must be 1 to skill_num, or RemoveAt throws.
		skillNumList.RemoveAt(attackNum - 1);

		int index = Random.Range(0,skillNumList.Count);
		int random_skill_num = skillNumList[index];
		switch(random_skill_num)
		{
		case 0:
			startAttack1();
			break;
		case 1:
			startAttack2();
			break;
		case 2:
			startAttack3();
			break;
		}
	}

	void getSkill(int attackNum = 1)
	{
		SetAnimation(0,"Idle",true);

		StartCoroutine(randomSkill(attackNum));
	}

	void startAttack1()
	{
		SetAnimation(0,attack1,false);
	}

	void startAttack2()
	{
		string animaName = string.Empty;
		if(is_rage)
		{
			// The hero's x below the boss's x picks the left animation, otherwise the right one;
			// is_rage picks the KB variants.
			if(GetHeroTrans().position.x < this.transform.position.x)
			{
				animaName = attack2_left_rage;
			}
			else
			{
				animaName = attack2_right_rage;
			}
		}
		else
		{
			if(GetHeroTrans().position.x < this.transform.position.x)
			{
				animaName = attack2_left;
			}
			else
			{
				animaName = attack2_right;
			}
		}
		SetAnimation(0,animaName,false);
	}

	void laserFire()
	{
		// The rotate bone's Spine rotation, in degrees, becomes the z angle, so both lasers point
		// along the animated weapon.
		Quaternion rotationWeapon = Quaternion.Euler(new Vector3(0,0, this.skeletonAnim.skeleton.FindBone("Weapon_Rotate").Rotation));
		laser_1 = skill_weapon_1.Fire(skill_weapon_1.StartTrans.position,rotationWeapon);
		laser_2 = skill_weapon_2.Fire(skill_weapon_2.StartTrans.position,rotationWeapon);
	}

	void updateLaserRotation()
	{
		Quaternion rotationWeapon = Quaternion.Euler(new Vector3(0,0, this.skeletonAnim.skeleton.FindBone("Weapon_Rotate").Rotation));

		// Re-pins each active laser to its weapon and to the bone's current angle every frame.
		// Lasers that are null or inactive are skipped.
		if(laser_1 != null && laser_1.activeSelf)
		{
			laser_1.transform.position = skill_weapon_1.transform.position;
			laser_1.transform.localRotation = rotationWeapon;
		}

		if(laser_2 != null && laser_2.activeSelf)
		{
			laser_2.transform.position = skill_weapon_2.transform.position;
			laser_2.transform.localRotation = rotationWeapon;
		}
	}

	void clearLaser()
	{
		// Runs when any attack-2 animation completes; getSkill(2) then picks attack 1 or 3.
		laser_1.SetActive(false);
		laser_2.SetActive(false);
		getSkill(2);
	}

	void startAttack3()
	{
		if(is_rage)
		{
			// Played looping; its completion still reaches OnAnimationComplete, where getSkill(3)
			// replaces it with Idle.
			SetAnimation(0,attack3_rage,true);
		}
		else
		{
			SetAnimation(0,attack3,true);
		}
	}

	void knockBackHero()
	{
		int damage = 0;
		// CloseDamage applies only when the hero is between 600 and 100 units left of the boss.
		// With the boss at x 1000, a hero at 700 takes CloseDamage; a hero at 950 is knocked back
		// with 0 damage.
		if(GetHeroTrans().position.x > this.transform.position.x - 600 && GetHeroTrans().position.x < this.transform.position.x - 100)
		{
			damage = CloseDamage;
		}
		this.KnockBack(damage,2,500);
	}

	protected override void Update()
	{
		// Skips all per-frame work until the boss has appeared. base.Update is not called, so all
		// per-frame work for this boss happens here.
		if(m_bBossAppear == false)
		{
			return;
		}

		if(BossModeManager._instance)
		{
			// Damage dealt so far is starting health minus current life.
			BossModeManager._instance.SetAttackDamegeLabel(_firstHp - EnemyData.Info.Life);
		}
		if(m_HeroGameObject == null)
		{
			// The hero is looked up only while the cached object is null; the slug is looked up
			// every frame.
			m_HeroGameObject = GameObject.FindWithTag("Hero");
		}
		m_SlugGameObject = GameObject.FindWithTag("Slug");
		Attacked();

		UpdateTransformByBone(weaponBoneATrans, _weaponPointBoneA);
		UpdateTransformByBone(weaponBoneBTrans, _weaponPointBoneB);
		UpdateTransformByBone(weaponBoneCTrans, _weaponPointBoneC);

		updateLaserRotation();
		// Checked every frame, so rage begins on the first frame health is below half.
		changeAttackRate();
	}

	private void changeAttackRate()
	{
		// With _firstHp 10000, rage turns on once lastHp falls below 5000.
		if(lastHp < _firstHp * 0.5f && !is_rage)
		{
			is_rage = true;
		}
	}

	void moveCallBack()
	{
		SetAnimation(0,"Idle",true);

	}

	void missileFire()
	{
		// Weapon 3 is aimed at the closest target, then fired from its own position at a fixed
		// 45-degree rotation.
		Transform closetTrans = GetCloseTarget();
		skill_weapon_3.FireTarget(closetTrans);
		Quaternion rotatinSkill3 = Quaternion.Euler(new Vector3(0,0,45));
		skill_weapon_3.Fire(skill_weapon_3.transform.position,rotatinSkill3);
	}

	protected override void OnAnimationEvent(object sender, Spine.EventTriggeredArgs e)
	{
		base.OnAnimationEvent(sender, e);

		switch(e.Event.Data.Name)
		{
		case "Event_Shot1":
			
			break;
		case "Event_Jiguang":
			break;
		case "Event_Shot2":
			missileFire();
			break;
		case "Event_Shot3":
			laserFire();
			break;
		case "Event_Move":
			// Tweens back to the appear point over one second, then returns to Idle.
			TweenParms parms = new TweenParms().Prop("position", appearTran.transform.position).OnComplete(moveCallBack);
			HOTween.To(transform,1,parms);
			break;
		case "Event_Back":
			// Tweens to 350 units right of the appear point over one second, with no completion
			// callback.
			Vector3 targetPosition = new Vector3(appearTran.transform.position.x + 350,appearTran.transform.position.y,appearTran.position.z);
			TweenParms parms2 = new TweenParms().Prop("position", targetPosition);
			HOTween.To(transform,1,parms2);
			break;
		case "Event_Penqi":
			
			break;
		case "Event_Huoqiu":
			randomPosition();
			// Shuffles first, then drops every half second starting at 0.5 s; dropAttack cancels
			// the repeat after nine drops, at 4.5 s.
			InvokeRepeating("dropAttack",0.5f,0.5f);
			break;
		case "Event_Fly":
			knockBackHero();
			break;
		}
	}

	public override void OnAnimationComplete(object sender, Spine.CompleteArgs e)
	{
		base.OnAnimationComplete(sender, e);
		// The sender's string is compared with the animation name constants. Attack 1 is ended by
		// dropAttack instead, so its case does nothing.
		switch(sender.ToString())
		{
		case attack1:
			break;
		case attack2_left:
			clearLaser();
			break;
		case attack2_right:
			clearLaser();
			break;
		case attack2_left_rage:
			clearLaser();
			break;
		case attack2_right_rage:
			clearLaser();
			break;
		case attack3:
			getSkill(3);
			break;
		case attack3_rage:
			getSkill(3);
			break;
		}
	}
}
