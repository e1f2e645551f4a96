/*
 * Runs a boss whose attack loop is chained through Spine animation completions: each finished
 * animation starts the next step, and when an attack ends getSkill waits attack_rate seconds and
 * rolls a weighted random pattern. Attack 4 puts the boss in a "down" mode that swaps in alternate
 * animations for a random number of further attacks. Update keeps four weapon transforms on
 * skeleton bones, steers spawned bombs and shortens attack_rate as HP falls. BossAppear turns off
 * gravity and zeroes movement, so the boss stays at its appear position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Spine;

public class SpiderMan : MSBossBase {

	/// <summary>
	/// OnAnimationComplete matches on these names, so they must equal the Spine animation names;
	/// the "_down" set is played while is_down_state is true.
	/// </summary>
	private const string attack1 = "2Start_Front_1";
	private const string attack1_down = "6Start_Front_1";

	private const string attack2_start = "1Start_Front_1";
	private const string attack2_type1 = "1Start_Front_2";
	private const string attack2_type2 = "1Start_Front_3";
	private const string attack2_end = "1Start_Front_4";

	private const string attack2_start_down = "5Start_Front_1";
	private const string attack2_type1_down = "5Start_Front_2";
	private const string attack2_type2_down = "5Start_Front_3";
	private const string attack2_end_down = "5Start_Front_4";

	private const string attack3_start = "3Start_Front_1";
	private const string attack3 = "3Start_Front_2";
	private const string attack3_end = "3Start_Front_3";

	private const string attack4_start = "4Start_Front_1";
	private const string attack4 = "Idle2";
	private const string attack4_end = "4Start_Front_2";

	private Bone _weaponPointBoneA;
	private Bone _weaponPointBoneB;
	private Bone _weaponPointBoneC;
	private Bone _weaponPointBoneD;
	private Bone _weaponGunBone;
	public Transform weaponBoneATrans;
	public Transform weaponBoneBTrans;
	public Transform weaponBoneCTrans;
	public Transform weaponBoneDTrans;

	private MSWeapon skill_weapon_1;
	private MSWeapon skill_weapon_2;
	private MSWeapon skill_weapon_3;
	private MSWeapon skill_weapon_4;
	public Transform underPosition;
	public Transform attack5Position;
	public ParticlePlayer attack3Effect;
	public List<ParticlePlayer> attack4Effects;
	private List<GameObject> SpawnEnemy = new List<GameObject>();
	private List<GLerpChaseTarget> chaseList = new List<GLerpChaseTarget>();
	/// <summary>
	/// Set by attack4State and cleared by endAttack4; it selects animations and the percentage
	/// table.
	/// </summary>
	private bool is_down_state = false;
	private bool is_under_position = false;
	private float attack_rate = 1f;
	private int change_count = 0;
	/// <summary>
	/// Number of further random attacks left in down mode; it is decremented after each roll.
	/// </summary>
	private int down_attack_time = 0;
	private int attack1_times = 0;
	/// <summary>
	/// Per-burst shot caps for the machine gun, rolled in attack2State.
	/// </summary>
	private int attack2_group_1 = 0;
	private int attack2_group_2 = 0;
	private int attack2_fire_count = 0;
	/// <summary>
	/// Shared by all spawned bombs: false makes them rise, true makes them home on the hero.
	/// </summary>
	private bool go_up = false;

    public override void BossAppear()
    {
        base.BossAppear();
        locomotion.EnableGravity(false);
        locomotion.IsStage = false;
        locomotion.moveDirection.x = 0;
        locomotion.moveDirection.y = 0;
    }

    public override void BossPreAppear()
    {
        BossAppear();
        transform.position = appearTran.position;
        SetAnimation(0, "Idle", true);
        state = State.Idle;
        UpdateAppearMove();
    }

    /// <summary>
    /// Snaps to the appear position and, through SetIdle, starts the battle after 0.5 s.
    /// </summary>
    protected override void UpdateAppearMove()
    {
        transform.position = appearTran.position;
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
        if (!UIBossMode.IsBossMode)
        {
            SetBossStart();
        }
        else
        {
            StartBossModeBattle();
        }
        // The first attack after appearing is always the attack 2 sequence.
        startAttack2();
    }

	public override void OnEnable ()
	{
		base.OnEnable ();

        _weaponPointBoneA = skeletonAnim.skeleton.FindBone ("Weapon_Point1");
        _weaponPointBoneB = skeletonAnim.skeleton.FindBone ("Weapon_Point2");
        _weaponPointBoneC = skeletonAnim.skeleton.FindBone ("Weapon_Point2");
        _weaponPointBoneD = skeletonAnim.skeleton.FindBone ("Weapon_Point3");
        _weaponGunBone = skeletonAnim.skeleton.FindBone("bone9");
	}

	public override void Start()
	{
		base.Start ();

		// Each weapon reloads its Property from MSEnemyWeaponInfoTable using its own WeaponIndex
		// and gets damage from the matching Attack1 to Attack4 value.
		skill_weapon_1 = weaponBoneATrans.gameObject.GetComponent<MSWeapon> ();
        skill_weapon_1.Property = MSEnemyWeaponInfoTable.Get(skill_weapon_1.Property.WeaponIndex);
        skill_weapon_1.MSObjectType = EnemyData.Info.BossType;
        skill_weapon_1.OwnerDamage = Attack1_Damage;
        skill_weapon_2 = weaponBoneBTrans.gameObject.GetComponent<MSWeapon> ();
		skill_weapon_2.Property = MSEnemyWeaponInfoTable.Get(skill_weapon_2.Property.WeaponIndex);
        skill_weapon_2.MSObjectType = EnemyData.Info.BossType;
        skill_weapon_2.OwnerDamage = Attack2_Damage;
        skill_weapon_3 = weaponBoneCTrans.gameObject.GetComponent<MSWeapon> ();
        skill_weapon_3.Property = MSEnemyWeaponInfoTable.Get(skill_weapon_3.Property.WeaponIndex);
        skill_weapon_3.MSObjectType = EnemyData.Info.BossType;
        skill_weapon_3.OwnerDamage = Attack3_Damage;
        skill_weapon_4 = weaponBoneDTrans.gameObject.GetComponent<MSWeapon> ();
        skill_weapon_4.Property = MSEnemyWeaponInfoTable.Get(skill_weapon_4.Property.WeaponIndex);
        skill_weapon_4.MSObjectType = EnemyData.Info.BossType;
        skill_weapon_4.OwnerDamage = Attack4_Damage;
		skill_weapon_4.Fire(MSDirection.Left);
		attack3Effect.Stop();
		for (int i = 0; i < attack4Effects.Count; i++)
        {
			attack4Effects[i].Stop();
			// Binds each effect to bone "penqi_" plus its list index, so list order must match the
			// bone suffixes 0, 1, 2 and so on.
			attack4Effects[i].GetComponent<GFollowBone>()._skeletonAnimation = skeletonAnim;
			attack4Effects[i].GetComponent<GFollowBone>().FindBone("penqi_" + i);
		}
	}

	/// <summary>
	/// Fills cumulative thresholds over 0 to 99. Normally rolls 0–29 give attack 1, 30–44 attack 5,
	/// 45–69 attack 2, 70–79 attack 4 and 80–99 attack 3. With the hero at or right of
	/// underPosition the shares become 15/10/15/50/10. In down mode the third threshold is 100, so
	/// attacks 3 and 4 are never chosen.
	/// </summary>
	private void getRandomPercent()
	{
		if(is_down_state)
		{
			percentPatten[0] = 35;
			percentPatten[1] = 60;
			percentPatten[2] = 100;
			percentPatten[3] = 0;
		}else
		{
			if(GetHeroTrans().position.x >= underPosition.position.x)
			{
				is_under_position = true;
			}else
			{
				is_under_position = false;
			}
			if(is_under_position)
			{
				percentPatten[0] = 15;
				percentPatten[1] = 25;
				percentPatten[2] = 40;
				percentPatten[3] = 90;
			}else
			{
				percentPatten[0] = 30;
				percentPatten[1] = 45;
				percentPatten[2] = 70;
				percentPatten[3] = 80;
			}
		}
	}

	IEnumerator randomSkill()
	{
		yield return new WaitForSeconds(attack_rate);
		int ran = Random.Range(0, 100);
		getRandomPercent();
		if(ran < percentPatten[0])
		{			
			atttack1State();
		}
		else if (ran < percentPatten[1])
		{
			atttack5State();
		}else if(ran < percentPatten[2])
		{
			startAttack2();
		}else if(ran < percentPatten[3])
		{
			startAttack4();
		}else
		{
			startAttack3();
		}
		// Outside down mode this can go negative, but it is only read while is_down_state is true.
		down_attack_time -= 1;

	}


	/// <summary>
	/// When updateDownAttack returns false it has already started attack4_end, whose completion
	/// calls getSkill again with down mode off.
	/// </summary>
	private void getSkill()
	{
		if(is_down_state)
		{
			SetAnimation(0, attack4, true);
		}else
		{
			SetAnimation(0, "Idle", true);
		}
		if(updateDownAttack())
		{
			StartCoroutine(randomSkill());
		}
	}

	private void changeRandomRate()
	{
		// change_count makes each step apply once and in order. attack_rate goes from 1 to 0.75
		// below 60% HP, then to 0.375 below 30%. A single large hit can apply both steps in the
		// same call.
		if(lastHp < _firstHp * 0.6f && change_count == 0)
		{
			change_count++;
			attack_rate -= attack_rate/4;
		}
		if(lastHp < _firstHp * 0.3f && change_count == 1)
		{
			change_count++;
			attack_rate = attack_rate / 2;
		}
	}

	private void atttack1State()
	{
		if(is_down_state)
		{
			SetAnimation(0, attack1_down, false);
		}else
		{
			SetAnimation(0, attack1, false);
		}
		// Random.Range with ints excludes the upper bound, so 2 to 5. The first play is already
		// running and updateAttack1Times replays until the count reaches zero, so the animation
		// plays exactly that many times.
		attack1_times = Random.Range(2, 6);
	}

	private void updateAttack1Times()
	{
		attack1_times -= 1;
		if(attack1_times <= 0)
		{
			attack1_times = 0;
			getSkill();
		}else
		{
			if(is_down_state)
			{
				SetAnimation(0, attack1_down, false);
			}else
			{
				SetAnimation(0, attack1, false);
			}
		}
	}

	private void startAttack2()
	{
		if(is_down_state)
		{
			SetAnimation(0, attack2_start_down, false);
		}
		else
		{
			SetAnimation(0, attack2_start, false);
		}
	}

	private void attack2State()
	{
		// random_num is 1 or 2, attack2_group_1 is 1 or 2, and attack2_group_2 is 1 to 4; the last
		// also picks the numbered short variant.
		int random_num = Random.Range(1, 3);
		attack2_group_1 = Random.Range(1, 3);
		attack2_group_2 = Random.Range(1, 5);
		if(random_num == 2)
		{
			if(is_down_state)
			{
				SetAnimation(0, attack2_type2_down, false);
			}
			else
			{
				SetAnimation(0, attack2_type2, false);
			}
		}else
		{
			if(is_down_state)
			{
				SetAnimation(0, "5Start_Front_2_" + attack2_group_2, false);
			}else
			{
				SetAnimation(0, "1Start_Front_2_" + attack2_group_2, false);
			}
		}
	}

	private void endAttack2()
	{
		if(is_down_state)
		{
			SetAnimation(0, attack2_end_down, false);
		}else
		{
			SetAnimation(0, attack2_end, false);
		}
		// Resets the shot count so the next burst starts its cap from zero.
		attack2_fire_count = 0;
	}

	private void startAttack3()
	{
		SetAnimation(0, attack3_start, false);
	}

	private void attack3State()
	{
		attack3Effect.Play();
		// Moves the effect to weapon 4 but keeps the effect's own z.
		Vector3 nw_pos = new Vector3(skill_weapon_4.transform.position.x, 
			                         skill_weapon_4.transform.position.y, 
			                         attack3Effect.transform.position.z);
		attack3Effect.transform.position = nw_pos;
		float time = 2.5f;
		SetAnimation(0, attack3, true);
		// The loop runs for i = 0 to 4, scheduling attack3Fire at 3.5, 3.0, 2.5, 2.0 and 1.5 s;
		// endAttack3 follows at 4.5 s.
		for(int i = 0; i < time / 0.5; i++)
		{
			Invoke("attack3Fire", time - 0.5f * i + 1f);
		}
		Invoke("endAttack3", time + 2);
	}

	private void endAttack3()
	{
		attack3Effect.Stop();
		SetAnimation(0, attack3_end, false);
	}

	private void attack3Fire()
	{
		skill_weapon_4.Fire(MSDirection.Left);
	}

	private void startAttack4()
	{
		SetAnimation(0, attack4_start, false);
		for (int i = 0; i < attack4Effects.Count; i++)
		{
			attack4Effects[i].Play();
		}
	}

	private void knockBackHero()
	{		
		if(GetHeroTrans().position.x >= underPosition.position.x)
		{
			// Only pushes the hero when the hero is at or right of underPosition.
			KnockBack(CloseDamage, -800, 800);
		}
	}
		
	private void attack4State()
	{
		SetAnimation(0, attack4, true);
		is_down_state = true;
		// Down mode lasts 1 to 3 further random attacks; getSkill is invoked by name after 1 s.
		down_attack_time = Random.Range(1, 4);
		Invoke("getSkill", 1);
	}

	private void endAttack4()
	{
		SetAnimation(0, attack4_end, false);
		is_down_state = false;
		down_attack_time = 0;
	}

	private bool updateDownAttack ()
	{
		// Returns false only when down mode has run out, after it has started the exit animation.
		if(is_down_state && down_attack_time <= 0)
		{
			endAttack4();
			return false;
		}else if(is_down_state && down_attack_time > 0)
		{
			return true;
		}else
		{
			return true;
		}
	}

	private void atttack5State()
	{
		addSpawnBomb();
		if(is_down_state)
		{
			SetAnimation(0, attack4, true);
		}else
		{
			SetAnimation(0, "Idle", true);
		}
		// Attack 1 follows the bomb spawn after 2 s.
		Invoke("atttack1State", 2);
	}

	private void addSpawnBomb()
	{
		updateSpawnEnemiesCount();
		
		// Spawns four enemies of type 10101118, spaced 150 units apart in x from attack5Position
		// at z 0, as siblings of the boss.
		for( int i = 0; i < 4; i++ )
		{
			GameObject obj = MSObjectGenerator.Instance.GenerateMSEnemy(10101118, true, true);
			obj.transform.position = new Vector3(attack5Position.position.x + i * 150, attack5Position.position.y, 0);
			obj.GetComponent<MSGameObject>().CurSectorID = ObjectData.CurSectorID;
			obj.GetComponent<MSGameObject>().DoAction(StateType.Stand, null);
			obj.transform.parent = transform.parent;
			obj.name = obj.name.Replace("(Clone)", string.Empty);
            Locomotion locomotion = MSUtil.FindComponentInChildren_Parent<Locomotion>(obj);
			
			SpawnEnemy.Add(obj);
		}

		// Resets the shared flag, so old and new bombs all rise again.
		go_up = false;
	}

	/// <summary>
	/// Replaces base.Update with its own per-frame work; the damage label shows the initial HP
	/// minus current life.
	/// </summary>
	protected override void Update ()
	{
		if ( !m_bBossAppear)
			return;
		if(BossModeManager._instance)
		{
			BossModeManager._instance.SetAttackDamegeLabel(_firstHp - EnemyData.Info.Life);
		}
		if(m_HeroGameObject == null)
			m_HeroGameObject = GameObject.FindWithTag("Hero");
	
		m_SlugGameObject = GameObject.FindWithTag("Slug");
		Attacked ();

		UpdateTransformByBone (weaponBoneATrans, _weaponPointBoneA);
		UpdateTransformByBone(weaponBoneBTrans, _weaponPointBoneB);
		UpdateTransformByBone(weaponBoneCTrans, _weaponPointBoneC);
		UpdateTransformByBone(weaponBoneDTrans, _weaponPointBoneD);
		updatepos();
		changeRandomRate();
	}

	private void updateSpawnEnemiesCount()
	{
		for( int i = 0; i < SpawnEnemy.Count; i++ )
		{
			// Dead bombs are deactivated and dropped from the list.
			if(SpawnEnemy[i].transform.GetComponent<MSGameObject>().IsDead)
			{
				SpawnEnemy[i].SetActive(false);
				SpawnEnemy.RemoveAt(i);
			}
		}
	}

	private void updatepos()
	{
		updateSpawnEnemiesCount();
		for(int i = 0; i < SpawnEnemy.Count; i++)
		{
			// When any bomb rises 300 units above attack5Position, every bomb switches to homing.
			if(SpawnEnemy[i].transform.position.y >= attack5Position.position.y + 300)
			{
				go_up = true;
			}
			if(go_up)
			{
				// Bombs home on a point 60 units above the hero at 200 units per second; before
				// that they move straight up at the same speed.
				Vector3 heroPos = new Vector3(GetHeroTrans().position.x, GetHeroTrans().position.y + 60, 0);
				Vector3 toVector = heroPos - SpawnEnemy[i].transform.position;
				SpawnEnemy[i].transform.position = SpawnEnemy[i].transform.position + toVector.normalized * 200 * Time.deltaTime;
			}else
			{
				Vector3 thisPos = new Vector3(SpawnEnemy[i].transform.position.x, SpawnEnemy[i].transform.position.y + 300, 0);
				Vector3 toVector = thisPos - SpawnEnemy[i].transform.position;
				SpawnEnemy[i].transform.position = SpawnEnemy[i].transform.position + toVector.normalized * 200 * Time.deltaTime;
			}
		}
	}

	private void mahineGunFire(bool isLong = true)
	{
		// Aims along the line from the gun bone to the Weapon_Point2 bone, using skeleton world
		// coordinates.
		Vector3 pos = new Vector3(_weaponGunBone.WorldX, _weaponGunBone.WorldY, 0);
		Vector3 direction = new Vector3(_weaponPointBoneB.WorldX, _weaponPointBoneB.WorldY, 0);		
		float angle_Target = MSUtil.GetAngle(pos, direction);
		Quaternion rotation = Quaternion.Euler(new Vector3(0, 0, angle_Target));
		if(isLong)
		{
			// Long bursts stop firing after 78 or 156 shots, short ones after 25 × group_2. The
			// count still grows on later events, so extra events fire nothing.
			if(attack2_fire_count < 78 * attack2_group_1)
			{
				skill_weapon_2.Fire(skill_weapon_2._weaponPosition, rotation);
			}
		}else
		{
			if(attack2_fire_count < 25 * attack2_group_2)
			{
				skill_weapon_3.Fire(skill_weapon_3._weaponPosition, rotation);
			}
		}
		attack2_fire_count += 1;
	}

	protected override void OnAnimationEvent(object sender, Spine.EventTriggeredArgs e)
	{
		base.OnAnimationEvent(sender, e);

		switch(e.Event.Data.Name){
		// Fires three shots: at the closest target and at points 170 units to either side of it in
		// x.
		case "Event_Shot1":
			Transform target = GetCloseTarget();
			skill_weapon_1.FireTarget(target);
			skill_weapon_1.Fire();
			Vector3 leftTarget = new Vector3(target.position.x + 170, target.position.y, target.position.z);
			skill_weapon_1.FireTarget(leftTarget);
			skill_weapon_1.Fire();
			Vector3 rightTarget = new Vector3(target.position.x - 170, target.position.y, target.position.z);
			skill_weapon_1.FireTarget(rightTarget);
			skill_weapon_1.Fire();
			break;
		case "Event_Shot2":
			mahineGunFire();
			break;
		case "Event_Shot4":
			mahineGunFire(false);
			break;
		case "Event_Shot_Jifei":
			knockBackHero();
			break;
		}
	}

	public override void OnAnimationComplete(object sender, Spine.CompleteArgs e)
	{
		base.OnAnimationComplete(sender, e);
		// Each completion starts the next step, and every attack's last animation returns to
		// getSkill.
		switch(sender.ToString()){
		case attack1:
			updateAttack1Times();
			break;
		case attack1_down:
			updateAttack1Times();
			break;
		case attack2_start:
			attack2State();
			break;
		case attack2_start_down:
			attack2State();
			break;
		case attack2_type2:
			endAttack2();
			break;
		case attack2_type2_down:
			endAttack2();
			break;
		case "1Start_Front_2_1":
			endAttack2();
			break;
		case "1Start_Front_2_2":
			endAttack2();
			break;
		case "1Start_Front_2_3":
			endAttack2();
			break;
		case "1Start_Front_2_4":
			endAttack2();
			break;
		case "5Start_Front_2_1":
			endAttack2();
			break;
		case "5Start_Front_2_2":
			endAttack2();
			break;
		case "5Start_Front_2_3":
			endAttack2();
			break;
		case "5Start_Front_2_4":
			endAttack2();
			break;
		case attack2_end:
			getSkill();
			break;
		case attack2_end_down:
			getSkill();
			break;
		case attack3_start:
			attack3State();
			break;
		case attack3_end:
			getSkill();
			break;
		case attack4_start:
			attack4State();
			break;
		case attack4_end:
			getSkill();
			break;
		}
	}
}
