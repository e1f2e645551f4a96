/*
 * Boss controller running an endless attack cycle driven by Spine animation callbacks. Each
 * finished animation name in OnAnimationComplete starts the next step. Finished attacks return to
 * getSkill, which waits attack_rate seconds and rolls a weighted random attack. Attacks fire
 * skills from animation events, using anchor transforms that Update moves onto the weapon bones
 * every frame. A "down" mode entered through attack 4 swaps in alternate animations and roll
 * weights for a random number of picks. Update also moves spawned bombs each frame and shortens
 * the roll delay as health falls.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Spine;

public class SpiderManNew : MSBossBaseNew
{
    /// <summary>
    /// OnAnimationComplete switches on these names, so they must match the skeleton's animation
    /// names exactly; the *_down names are used while is_down_state is set.
    /// </summary>
    const string attack1 = "2Start_Front_1";
    const string attack1_down = "6Start_Front_1";
    const string attack2_start = "1Start_Front_1";
    const string attack2_type1 = "1Start_Front_2";
    const string attack2_type2 = "1Start_Front_3";
    const string attack2_end = "1Start_Front_4";

    const string attack2_start_down = "5Start_Front_1";
    const string attack2_type1_down = "5Start_Front_2";
    const string attack2_type2_down = "5Start_Front_3";
    const string attack2_end_down = "5Start_Front_4";

    const string attack3_start = "3Start_Front_1";
    const string attack3 = "3Start_Front_2";
    const string attack3_end = "3Start_Front_3";

    const string attack4_start = "4Start_Front_1";
    const string attack4 = "Idle2";
    const string attack4_end = "4Start_Front_2";
    //boss骨骼
    private Bone _weaponPointBoneA;  //左边追踪导弹发射器骨骼
    private Bone _weaponPointBoneB;  //长点机枪发射器骨骼
    private Bone _weaponPointBoneC;  //短点机枪发射器骨骼
    private Bone _weaponPointBoneD;  //排炮发射器骨骼
    private Bone _weaponGunBone;   //机枪手骨骼

    // 左边追踪导弹发射器位置
    public Transform weaponBoneATrans;
    public Transform weaponBoneBTrans;
    public Transform weaponBoneCTrans;
    public Transform weaponBoneDTrans;

    //当boss进入怒血模式后跑到这一点
    public Transform underPosition;
    public Transform attack5Position;

    public ParticlePlayer attack3Effect;
    public List<ParticlePlayer> attack4Effects;
    // boss是否在怒血模式下
    bool is_down_state = false;

    /// <summary>
    /// Set by getRandomPercent when the hero's x is at or past underPosition.
    /// </summary>
    bool is_under_position = false;
    float attack_rate = 1f;
    /// <summary>
    /// Counts applied health thresholds (0, 1 or 2), so each speed-up in changeRandomRate happens
    /// once.
    /// </summary>
    int change_count = 0;
    /// <summary>
    /// Random picks left in down mode; randomSkill decrements it, and updateDownAttack ends the
    /// mode at zero.
    /// </summary>
    int down_attack_time = 0;
    /// <summary>
    /// Remaining plays of attack 1 in the current burst.
    /// </summary>
    int attack1_times;
    int attack2_group_1;
    int attack2_group_2;
    /// <summary>
    /// Machine-gun events seen in this attack-2 round, compared against caps in machineGunFire and
    /// reset by endAttack2.
    /// </summary>
    int attack2_fire_count;
    /// <summary>
    /// One flag shared by every spawned bomb: once set, all of them home on the hero.
    /// </summary>
    bool go_up = false;

    private List<GameObject> SpawnEnemy = new List<GameObject>();
    private List<GLerpChaseTarget> chaseList = new List<GLerpChaseTarget>();

    #region Skill
    private Skill skill1;
    private Skill skill2;
    private Skill skill3;
    private Skill skill4;
    private Skill skill5;
    private Skill skill6;
    #endregion

    #region 怪物出现
    public override void BossAppear()
    {
        base.BossAppear();

        // With gravity off and move direction zeroed, the boss stays where it is placed.
        locomotion.EnableGravity(false);
        locomotion.IsStage = false;
        locomotion.moveDirection.x = 0;
        locomotion.moveDirection.y = 0;
    }
    //提前出现boss
    public override void BossPreAppear()
    {
        BossAppear();
        transform.position = appearTran.position;
        SetAnimation(0, "Idle",true);
        state = State.Idle;  //设置boss状态
        UpdateAppearMove();
    }
    protected override void UpdateAppearMove()
    {
        transform.position = appearTran.position;
        MoveStop();
        state = State.Idle;
        // After 0.5 s SetIdle starts the battle and the first attack.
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

        // This starts the cycle; from here each step is triggered by an animation completing.
        startAttack2();
    }

    public override void OnEnable()
    {
        base.OnEnable();
    }

    #endregion

    public override void Start()
    {
        base.Start();
        attack3Effect.Stop();
        for (int i = 0; i < attack4Effects.Count; i++)
        {
            attack4Effects[i].Stop();
            // Effect i follows bone "penqi_" plus its index, e.g. effect 0 follows "penqi_0".
            attack4Effects[i].GetComponent<GFollowBone>()._skeletonAnimation = skeletonAnim;
            attack4Effects[i].GetComponent<GFollowBone>().FindBone("penqi_" + i);
        }
        _weaponPointBoneA = skeletonAnim.skeleton.FindBone("Weapon_Point1");
        _weaponPointBoneB = skeletonAnim.skeleton.FindBone("Weapon_Point2");
        _weaponPointBoneC = skeletonAnim.skeleton.FindBone("Weapon_Point2");
        _weaponPointBoneD = skeletonAnim.skeleton.FindBone("Weapon_Point3");
        _weaponGunBone = skeletonAnim.skeleton.FindBone("bone9");

        skill1 = this.BossObject.GetSkill(520);  //左边老鼠技能
        skill2 = this.BossObject.GetSkill(518);  //长点机枪攻击技能
        skill3 = this.BossObject.GetSkill(519);  //短点机枪攻击技能
        skill4 = this.BossObject.GetSkill(521);  //排炮攻击技能
        skill5 = this.BossObject.GetSkill(523);  //击退主角技能
        skill6 = this.BossObject.GetSkill(522);
    }

    void getRandomPercent()
    {
        if (is_down_state)
        {
            // In down mode the roll (0 to 99) is below 35 for attack 1 and below 100 for attack 2
            // otherwise, so only attacks 1 and 2 are picked.
            percentPatten[0] = 35;
            percentPatten[1] = 60;
            percentPatten[2] = 100;
            percentPatten[3] = 0;
        }
        else
        {
            if (GetHeroTrans().position.x >= underPosition.position.x)
            {
                is_under_position = true;  //主角如果移动到地下站进入boss战区，标志为真
            }
            else
            {
                is_under_position = false;
            }
            if (is_under_position)
            {
                // Example under the boss: a roll of 30 is not below 25 but is below 40, so attack
                // 2; a roll of 95 falls through to attack 3.
                percentPatten[0] = 15;
                percentPatten[1] = 25;
                percentPatten[2] = 40;
                percentPatten[3] = 90;
            }
            else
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
        // attack_rate starts at one second and shortens as health falls (changeRandomRate).
        yield return new WaitForSeconds(attack_rate);
        // Integer Random.Range excludes the maximum, so ran is 0 to 99.
        int ran = UnityEngine.Random.Range(0, 100);
        getRandomPercent();
        if (ran < percentPatten[0])
        {
            atttack1State();
        }
        else if (ran < percentPatten[1])
        {
            startAttack2();
        }
        else if (ran < percentPatten[2])
        {
            startAttack2();
        }
        else if (ran < percentPatten[3])
        {
            startAttack4();
        }
        else
        {
            startAttack3();
        }
        // Each pick spends one down-mode pick, whether or not the boss is in down mode.
        down_attack_time--;
    }

    /// <summary>
    /// Shows the resting animation for the current mode, then either rolls the next attack or ends
    /// down mode.
    /// </summary>
    void getSkill()
    {
        if (is_down_state)
        {
            SetAnimation(0, attack4, true);
        }
        else
        {
            SetAnimation(0, "Idle", true);
        }

        if (updateDownAttack())
            StartCoroutine(randomSkill());
    }

    void changeRandomRate()
    {
        // Example: attack_rate 1 drops to 0.75 below 60% HP, then to 0.375 below 30%; if HP falls
        // past both in one frame, both steps apply in order.
        if (lastHp < _firstHp * 0.6f && change_count == 0)
        {
            change_count++;
            attack_rate = attack_rate - attack_rate / 4;
        }
        if (lastHp < _firstHp * 0.3f && change_count == 1)
        {
            change_count++;
            attack_rate = attack_rate / 2;
        }
    }

    void atttack1State()
    {
        if (is_down_state)
        {
            SetAnimation(0, attack1_down,false);
        }
        else
        {
            SetAnimation(0, attack1,false);
        }
        // Random.Range(2, 6) gives 2 to 5. With 3, the first play completes to 2 and replays, then
        // 1 and replays, then 0 and calls getSkill: three plays in all.
        attack1_times = UnityEngine.Random.Range(2, 6);
    }

    void updateAttack1Times()
    {
        attack1_times--;
        if (attack1_times <= 0)
        {
            attack1_times = 0;
            getSkill();
        }
        else
        {
            if (is_down_state)
            {
                SetAnimation(0, attack1_down, false);
            }
            else
            {
                SetAnimation(0, attack1, false);
            }
        }
    }

    void startAttack2()
    {
        if (is_down_state)
        {
            SetAnimation(0, attack2_start_down, false);
        }
        else
        {
            SetAnimation(0, attack2_start, false);
        }
    }

    void attack2State()
    {
        // The integer ranges give a type of 1 or 2, group 1 of 1 or 2, and group 2 of 1 to 4.
        int attgack2_type = UnityEngine.Random.Range(1, 3);
        attack2_group_1 = UnityEngine.Random.Range(1, 3);
        attack2_group_2 = UnityEngine.Random.Range(1, 5);
        if (attgack2_type == 2)
        {
            if (is_down_state)
            {
                SetAnimation(0, attack2_type2_down, false);
            }
            else
            {
                SetAnimation(0, attack2_type2, false);
            }
        }
        else
            if (is_down_state)
            {
                // Example: group 2 of 3 plays "5Start_Front_2_3"; OnAnimationComplete lists each
                // such name to end the attack.
                SetAnimation(0, "5Start_Front_2_" + attack2_group_2, false);
            }
            else
            {
                SetAnimation(0, "1Start_Front_2_" + attack2_group_2, false);
            }
    }

    void endAttack2()
    {
        if (is_down_state)
        {
            SetAnimation(0, attack2_end_down, false);
        }
        else
        {
            SetAnimation(0, attack2_end, false);
        }
        attack2_fire_count = 0;
    }

    void startAttack3()
    {
        SetAnimation(0, attack3_start, false);
    }

    void attack3State()
    {
        attack3Effect.Play();
        Vector3 vect = new Vector3(weaponBoneDTrans.transform.position.x, weaponBoneDTrans.transform.position.y, attack3Effect.transform.position.z);
        attack3Effect.transform.position = vect;
        float tmp = 2.5f;
        SetAnimation(0, attack3, true);

        // With tmp 2.5 the loop runs five times, scheduling shots at 3.5, 3.0, 2.5, 2.0 and 1.5 s;
        // endAttack3 follows at 4.5 s.
        for (int i = 0; i < tmp / 0.5; i++)
        {
            Invoke("attack3Fire", tmp - 0.5f * i + 1);
        }
        Invoke("endAttack3", tmp + 2);
    }

    void endAttack3()
    {
        attack3Effect.Stop();
        SetAnimation(0, attack3_end, false);
    }

    void attack3Fire()
    {
        // The skill direction is turned 180 degrees before each shot from the Weapon_Point3
        // anchor.
        this.BossObject.SkillDirection.localRotation = Quaternion.Euler(new Vector3(0, 0, 180));
        skill4.Trigger(weaponBoneDTrans.transform.position);
    }

    void startAttack4()
    {
        SetAnimation(0, attack4_start, false);
        for (int i = 0; i < attack4Effects.Count; i++)
        {
            attack4Effects[i].Play();
        }
    }

    void knockBackHero()
    {
        // The knockback only happens while the hero is at or past underPosition.
        if(GetHeroTrans().position.x >= underPosition.position.x)
        {
            skill5.Trigger(GetHeroTrans().position);
            KnockBack(CloseDamage, -800, 800);
        }
    }

    void attack4State()
    {
        SetAnimation(0, attack4, true);
        // Down mode lasts 1 to 3 random picks; getSkill runs after 1 s to make the first.
        is_down_state = true;
        down_attack_time = UnityEngine.Random.Range(1, 4);
        Invoke("getSkill", 1);
    }

    void endAttack4()
    {
        SetAnimation(0, attack4_end, false);
        is_down_state = false;
        down_attack_time = 0;
    }

    bool updateDownAttack()
    {
        // When down mode runs out, no attack is rolled; attack4_end plays, and its completion
        // calls getSkill again outside down mode.
        if (is_down_state && down_attack_time <= 0)
        {
            endAttack4();
            return false;
        }
        return true;

    }
    void atttack5State()
    {
        addSpawnBomb();
        if (is_down_state)
        {
            SetAnimation(0, attack4, true);
        }
        else
        {
            SetAnimation(0, "Idle", true);
        }
        Invoke("atttack1State", 2);
    }

    void addSpawnBomb()
    {
        updateSpawnEnemiesCount();
        // Four bombs are placed 150 units apart to the right of attack5Position, parented beside
        // the boss and tracked in SpawnEnemy.
        for (int i = 0; i < 4; i++)
        {
            GameObject enemy = MSObjectGenerator.Instance.GenerateMSEnemyNew(10101118, true, true);
            enemy.transform.position = new Vector3(attack5Position.position.x + i * 150, attack5Position.position.y, 0);
            enemy.GetComponent<MonsterObject>().SectorID = this.BossObject.SectorID;
            enemy.transform.parent = transform.parent;
            enemy.name = enemy.name.Replace("(Clone)", string.Empty);
            SpawnEnemy.Add(enemy);
        }
        go_up = false;
    }
    #region Update
    protected override void Update()
    {
        // Nothing runs until the boss has appeared.
        if (!m_bBossAppear) return;
        if (m_HeroGameObject == null) m_HeroGameObject = GameObject.FindWithTag("Hero");
        m_SlugGameObject = GameObject.FindWithTag("Slug");

        Attacked();

        //更新锚点
        UpdateTransformByBone(weaponBoneATrans, _weaponPointBoneA);
        // Skills are triggered from these transforms, so they must follow the bones every frame.
        UpdateTransformByBone(weaponBoneBTrans, _weaponPointBoneB);
        UpdateTransformByBone(weaponBoneCTrans, _weaponPointBoneC);
        UpdateTransformByBone(weaponBoneDTrans, _weaponPointBoneD);
        //更新召唤的物体位置
        updatepos();
        changeRandomRate();
    }
    void updateSpawnEnemiesCount()
    {
        for (int i = 0; i < SpawnEnemy.Count; i++)
        {
            // Dead spawned enemies are deactivated and dropped from the list.
            if (SpawnEnemy[i].transform.GetComponent<MonsterObject>().IsDead)
            {
                SpawnEnemy[i].SetActive(false);
                SpawnEnemy.RemoveAt(i);
            }
        }
    }


    //更新召唤的物体位置
    void updatepos()
    {
        updateSpawnEnemiesCount();
        for (int x = 0; x < SpawnEnemy.Count; x++)
        {
            // Once any bomb reaches 300 units above attack5Position, go_up is set for all of them.
            if (SpawnEnemy[x].transform.position.y >= attack5Position.position.y + 300)
            {
                go_up = true;
            }
            if (go_up)    //当物体向上移动到指定点后 朝向主角移动
            {
                // Bombs aim 60 units above the hero's position.
                Vector3 heroPos = new Vector3(GetHeroTrans().position.x, GetHeroTrans().position.y + 60, 0);
                Vector3 v = heroPos - SpawnEnemy[x].transform.position;
                // Movement is 200 units per second, scaled by frame time.
                SpawnEnemy[x].transform.position += v.normalized * 200 * Time.deltaTime;
            }
            else
            {
                //向上发射
                Vector3 targetPos = new Vector3(SpawnEnemy[x].transform.position.x, SpawnEnemy[x].transform.position.y + 300, 0);
                Vector3 v = targetPos - SpawnEnemy[x].transform.position;
                SpawnEnemy[x].transform.position += v.normalized * 200 * Time.deltaTime;
            }
        }
    }
   

    void machineGunFire(bool isLong = true)
    {
        // The aim angle runs from the gunner bone to Weapon_Point2 in skeleton coordinates.
        Vector3 position = new Vector3(_weaponGunBone.WorldX, _weaponGunBone.WorldY, 0);
        Vector3 target = new Vector3(_weaponPointBoneB.WorldX, _weaponPointBoneB.WorldY, 0);
        float angle = MSUtil.GetAngle(position, target);
        //拿到角度
        Quaternion rotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, angle));
        if (isLong == true)
        {
            // Example: group 1 of 2 allows 156 long shots per round; group 2 of 3 allows 75 short
            // ones.
            if (attack2_fire_count < 78 * attack2_group_1)
            {
                this.BossObject.SkillDirection.localRotation = rotation;
                //发射远处机枪技能
                skill2.Trigger(weaponBoneBTrans.position);
            }
        }
        else if (attack2_fire_count < 25 * attack2_group_2)
        {
            //发射眼前机枪技能
            this.BossObject.SkillDirection.localRotation = rotation;
            skill3.Trigger(weaponBoneCTrans.position);
        }
        // The count rises even past the cap, so later events in the same round fire nothing.
        attack2_fire_count++;
    }

    //动画事件
    protected override void OnAnimationEvent(object sender, global::Spine.EventTriggeredArgs e)
    {
        base.OnAnimationEvent(sender, e);
        switch (e.Event.Data.Name)
        {
            case "Event_Shot1":
                // Three missiles go at the closest target and at points 170 units to either side
                // of it.
                Transform target = GetCloseTarget();
                skill1.SetCastTargetPos(target.position);
                skill1.Trigger(weaponBoneATrans.position);
                Vector3 pos1 = new Vector3(target.position.x + 170, target.position.y, target.position.z);
                skill1.SetCastTargetPos(pos1);
                skill1.Trigger(weaponBoneATrans.position);
                Vector3 pos2 = new Vector3(target.position.x - 170, target.position.y, target.position.z);
                skill1.SetCastTargetPos(pos2);
                skill1.Trigger(weaponBoneATrans.position);
                break;
            case "Event_Shot2":
                machineGunFire(true);
                break;
            case "Event_Shot4":
                machineGunFire(false);
                break;
            case "Event_Shot_Jifei":
                knockBackHero();
                break;
            default:
                break;
        }
    }

    public override void OnAnimationComplete(object sender, CompleteArgs e)
    {
        base.OnAnimationComplete(sender, e);
        // The completed animation is identified by the sender's string form, compared with the
        // names above.
        switch (sender.ToString())
        {
            case attack1:
            case attack1_down:
                updateAttack1Times();
                break;
            case attack2_start:
            case attack2_start_down:
                attack2State();
                break;
            case attack2_type2:
            case attack2_type2_down:
            case "1Start_Front_2_1":
            case "1Start_Front_2_2":
            case "1Start_Front_2_3":
            case "1Start_Front_2_4":
            case "5Start_Front_2_1":
            case "5Start_Front_2_2":
            case "5Start_Front_2_3":
            case "5Start_Front_2_4":
                endAttack2();
                break;
            // Every end animation returns to getSkill, closing one cycle.
            case attack2_end:

            case attack2_end_down:
            case attack3_end:
            case attack4_end:
                getSkill();
                break;
            case attack3_start:
                attack3State();
                break;
            case attack4_start:
                attack4State();
                break;
        }
    }

    #endregion
}
