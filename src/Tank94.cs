/*
 * Boss made of five spawned enemy parts pinned to the bones "cannon_1" to "cannon_5". Its life is
 * the sum of the parts' HP, and it dies when part 0 runs out. After a tweened entry, three
 * repeating timers drive its attacks. The laser timer moves toward the hero and fires part 0, the
 * mine timer fires parts 1 and 2, and the machine-gun timer fires parts 3 and 4 and postpones the
 * next mine volley. Update recomputes life, keeps the parts on their bones and checks for death.
 */
using System;
using System.Collections.Generic;
using Holoville.HOTween;
using UnityEngine;
using Spine;
using HOTween = Holoville.HOTween.HOTween;
using Vectrosity;

public class Tank94 : MSBossBase
{
    private float m_AreaCenter;
    private float m_TelePortMinX;
    private float m_TelePortMaxX;
    /// <summary>
    /// Bone i positions m_Enemies[i], so both must keep the same order and length.
    /// </summary>
    private Spine.Bone[] _bone;
    private bool isStart = false;
    private Transform parent_trans;
    private bool is_moving = false;
    private bool is_change_state = false;
    private List<GameObject> m_Enemies = new List<GameObject>();
    private List<MSGameObject> m_Enemies_ob = new List<MSGameObject>();
    private List<GameObject> sm_Enemies = new List<GameObject>();
    /// <summary>
    /// Horizontal gap beyond which the laser attack first moves toward the hero.
    /// </summary>
    private int move_distance = 200;
    private float laser_connon_rate = 5f;  //激光炮攻击频率
    /// <summary>
    /// Laser interval used once parts 1 to 4 are all destroyed.
    /// </summary>
    private float laser_connon_rate_2 = 3.0f;  //激光炮攻击频率
    private float mine_connon_rate = 5f;  //地雷炮攻击频率
    private float machineGun_connon_rate = 15.0f;  //机枪炮攻击频率
    private bool isAllDead = true;
    private bool isLaserRateRaised = false;
    #region 怪物出现

    public override void BossAppear()
    {
        base.BossAppear();
        locomotion.EnableGravity(false);
        locomotion.moveDirection.x = 0;
        locomotion.moveDirection.y = 0;
        locomotion.IsStage = false;
        var tweenParms = new TweenParms()
            .Prop("position", appearTran.position)
            .OnComplete(UpdateAppearMove);
        // Entry speed is 150 units per second; for example, 300 units away takes 2 s before
        // UpdateAppearMove runs.
        HOTween.To(transform, Math.Abs(transform.position.x - appearTran.position.x) / 150, tweenParms);
    }
    //提前出现boss
    public override void BossPreAppear()
    {
        SetAnimation(0, "Move_Front_", true);
        base.BossPreAppear();
    }
    protected override void UpdateAppearMove()
    {
        transform.position = appearTran.position;
        EnemyData.IgnoreSearch = false;
        EnemyData.IgnoreTarget = false;

        MoveStop();
        SetIdle();
        // The three attack timers start only after the entry tween completes.
        startLaserAttack();
        startMineAtack();
        startMachineGunAtack();
    }

    private void SetIdle()
    {
        SetAnimation(0, "Idle", true);
        state = State.Idle;

        if (!UIBossMode.IsBossMode)
        {
            SetBossStart();
        }
        else
        {
            StartBossModeBattle();
        }
    }

    public override void OnEnable()
    {
        base.OnEnable();
    }

    #endregion

    public override void Start()
    {
        base.Start();
        m_strPattern1Name = "Makeovers_Down";
        m_strPattern2Name = "Makeovers_Up";
        m_strPattern3Name = "Move_Front_";
        locomotion.EnableGravity(false);
        GetComponent<CharacterController>().height = 0;
        locomotion.moveSpeed = 0;
        moveSpeed = 100;
        _bone = new Bone[5];
        for (int i = 0; i < _bone.Length; i++)
        {
            // Looks up the bones "cannon_1" to "cannon_5".
            _bone[i] = skeletonAnim.skeleton.FindBone("cannon_" + (i + 1).ToString());
        }
        // parent_trans is the origin that bone world coordinates are added to in
        // UpdateSpawnChildPos.
        parent_trans = GetComponentInParent<Transform>();
        // Spawn order fixes the indices used elsewhere: 0 for laser fire and the death check, 1
        // and 2 for mines, 3 and 4 for the machine gun.
        addSpawnEnemy(1, 10101119);
        addSpawnEnemy(1, 10101120);
        addSpawnEnemy(1, 10101123);
        addSpawnEnemy(1, 10101121);
        addSpawnEnemy(1, 10101124);
        // This must run after spawning, since it sums the spawned parts' MaxHP.
        getBossMaxHP();
        isStart = true;
    }

    void addSpawnEnemy(int count, int enemyIndex)
    {
        for (int i = 0; i < count; i++)
        {
            GameObject enemy = MSObjectGenerator.Instance.GenerateMSEnemy(enemyIndex, true, true);
            enemy.transform.position = new Vector3(0, 0, 0);
            // The part's sector is the first value returned by the Lua function
            // StageLoadManager.GetSectorCount.
            enemy.GetComponent<MSGameObject>().CurSectorID =
                System.Convert.ToInt32(LuaScriptMgr.Instance.CallLuaFunction("StageLoadManager.GetSectorCount")[0]);
            enemy.transform.parent = transform.parent;
            enemy.name = enemy.name.Replace("(Clone)", string.Empty);
            m_Enemies.Add(enemy);
        }
    }

    void CanonFire(GameObject gameObject)
    {
        // A part fires only if a BoatCannon is found for it.
        var boatCannon = gameObject.FindComponentInChildren_Parent<BoatCannon>();
        if (boatCannon != null)
        {
            boatCannon.Fire();
        }

    }

    void MoveToFire() //移动到主角附近射击（激光炮）
    {
        // is_moving stops new moves while a tween is still running.
        if (!is_moving)
        {
            float dis = Math.Abs(transform.position.x - GetHeroTrans().position.x);
            if (dis > move_distance)
            {
                MoveStop(); //先停下
                is_moving = true;  //正在移动
                is_change_state = true; //改变动画状态
                Vector3 heroPos = new Vector3(GetHeroTrans().position.x, transform.position.y, transform.position.z);
                var tweenParms = new TweenParms()
            .Prop("position", heroPos)
            .OnComplete(laserAttack);
                // Moves at 200 units per second, e.g. a 500-unit gap takes 2.5 s, then fires
                // through laserAttack.
                HOTween.To(transform, Math.Abs(transform.position.x - heroPos.x) / 200, tweenParms);
            }
            else
            {
                is_change_state = false;
                laserAttack();
            }
        }

    }
    void laserAttack()
    {
        // The move animation is set only when a tween ran before firing.
        if (is_change_state)
        {
            SetAnimation(0, m_strPattern3Name, true);
        }

        is_moving = false;
        CanonFire(m_Enemies[0]);
        MoveStop();
    }

    void startLaserAttack() //开始激光炮攻击
    {
        InvokeRepeating("MoveToFire", 0.5f, laser_connon_rate);
    }

    void mineAtack()
    {
        CanonFire(m_Enemies[1]);
        CanonFire(m_Enemies[2]);
    }
    void startMineAtack()
    {
        InvokeRepeating("mineAtack", mine_connon_rate, mine_connon_rate);
    }

    void machineGunAtack()
    {
        // The mine timer is rescheduled so the next volley comes 4 s plus the mine interval after
        // this one, e.g. 9 s instead of 5.
        CancelInvoke("mineAtack");
        CanonFire(m_Enemies[3]);
        CanonFire(m_Enemies[4]);
        InvokeRepeating("mineAtack", 4.0f + mine_connon_rate, mine_connon_rate);
    }

    void startMachineGunAtack()
    {
        InvokeRepeating("machineGunAtack", machineGun_connon_rate, machineGun_connon_rate);
    }

    void CanonSand(GameObject gameObject)
    {
        var boatCannon = gameObject.FindComponentInChildren_Parent<BoatCannon>();
        if (boatCannon != null)
        {
            boatCannon.setStand();
        }

    }

    /// <summary>
    /// Sums MaxHP across all parts as the boss's full life and sets each part's cannon to stand.
    /// </summary>
    void getBossMaxHP()
    {
        _firstHp = 0;
        for (int i = 0; i < m_Enemies.Count; i++)
        {
            m_Enemies_ob.Add(m_Enemies[i].transform.GetComponent<MSGameObject>());
            _firstHp += m_Enemies[i].transform.GetComponent<MSGameObject>().GameObjectData.MaxHP;
            CanonSand(m_Enemies[i]);
        }
        lastHp = _firstHp;
        EnemyData.Info.MaxLife = _firstHp;
        EnemyData.Info.Life = _firstHp;
    }

    void getBossCurrentHP()
    {
        lastHp = 0;
        isAllDead = true;
        // Parts 1 to 4 add only positive HP, and isAllDead reflects only them. Example: part 0 at
        // 100 and the others at 50, 0, -10 and 20 give life 170.
        for (int i = 1; i < m_Enemies_ob.Count; i++)
        {
            if (m_Enemies_ob[i].GameObjectData.HP > 0)
            {
                lastHp += m_Enemies_ob[i].GameObjectData.HP;
                isAllDead = false;
            }
        }
        lastHp += m_Enemies_ob[0].GameObjectData.HP;
        EnemyData.Info.Life = lastHp;

        // The faster laser interval is swapped in just once, the first time parts 1 to 4 are all
        // down.
        if (isAllDead && !isLaserRateRaised)
        {
            isLaserRateRaised = true;
            CancelInvoke("MoveToFire");
            InvokeRepeating("MoveToFire", 0.5f, laser_connon_rate_2);
        }
    }

    public override void UpdateSpawnChildPos()
    {
        if (m_Enemies.Count > 0 && _bone != null)
        {
            for (int i = 0; i < m_Enemies.Count; i++)
            {
                Vector3 v = m_Enemies[i].transform.position;
                Vector3 pv = parent_trans.position;
                // Each part sits at its bone's world offset from parent_trans, with z from 20 for
                // part 0 down to 16 for part 4.
                v.x = _bone[i].WorldX + pv.x;
                v.y = _bone[i].WorldY + pv.y;
                v.z = 20 - i;
                m_Enemies[i].transform.position = v;
            }
        }
    }
    #region Update

    protected override void Update()
    {
        if (!m_bBossAppear) return;

        if (isStart)
        {
            getBossCurrentHP();
        }
        if (BossModeManager._instance)
        {
            // The damage label shows full life minus current life.
            BossModeManager._instance.SetAttackDamegeLabel(_firstHp - EnemyData.Info.Life);
        }

        if (m_HeroGameObject == null) m_HeroGameObject = GameObject.FindWithTag("Hero");
        m_SlugGameObject = GameObject.FindWithTag("Slug");

        //更新召唤的物体位置
        UpdateSpawnChildPos();

        Attacked();
    }

    protected override void Attacked()
    {
        // Death depends only on part 0's HP; isDie keeps this block from running twice.
        if (!isDie && m_Enemies_ob[0].GameObjectData.HP <= 0)
        {
            if (DieEffect != null)
            {
                DieEffect.SetActive(true);
            }
            state = State.Die;
            isDie = true;
            StopAllCoroutines();
            StopAllEffects();
            // CancelInvoke stops all three attack timers.
            CancelInvoke();
            // The death animation plays at 0.3 speed.
            skeletonAnim.timeScale = 0.3f;

            SetAnimation(0, "Die", false);
            MasterAudio.StopAllOfSound("boss_step");
            PlaySound(m_DieSound);

            locomotion.moveSpeed = 0;

            CameraShake._instance.Shake(CameraShake.Axis.Both, 0.15f, 0.05f);

            if (MissionManager._instance)
            {
                if (!BossModeManager._instance)
                {
                    // MissionClear is broadcast when there is no clear-type manager or it has
                    // finished initializing.
                    if (GUnitySingleton<MissionClearTypeManager>.instance == null ||
                        GUnitySingleton<MissionClearTypeManager>.instance.IsInitialized())
                    {
                        GMessenger.Broadcast("MissionClear");
                    }
                }
                else
                {
                    BossModeManager._instance.BossClear();
                }
            }


            //停止当前地图上的敌人活动
            foreach (GameObject enemyObj in GameObject.FindGameObjectsWithTag("Enemy"))
            {
                if (enemyObj != null)
                {
                    var enemy = enemyObj.GetComponent<MSGameObject>();
                    if (enemy != null)
                    {
                        enemy.DoForceAction(StateType.Die);
                        MSUtil.DisableController(enemy);
                    }
                }
            }

            foreach (GameObject slugObj in GameObject.FindGameObjectsWithTag("Slug"))
            {
                if (slugObj != null)
                {
                    var slugMs = slugObj.GetComponent<MSGameObject>();
                    if (slugMs != null)
                    {
                        slugMs.DoForceAction(StateType.Stand);
                        MSUtil.DisableController(slugMs);
                    }
                }
            }
            // 禁止英雄 & Slug 行动
            if (m_HeroGameObject != null)
            {
                m_HeroGameObject.GetComponent<MSGameObject>().DoForceAction(StateType.Stand);
                MSUtil.DisableController(m_HeroGameObject.GetComponent<MSGameObject>());
            }
        }
    }

    public override void OnAnimationComplete(object sender, CompleteArgs e)
    {
        base.OnAnimationComplete(sender, e);
    }

    /// <summary>
    /// Empty override: idle frames run no logic here.
    /// </summary>
    protected override void Update_Idle()
    {
    }
}
#endregion
