// The host's part of the Unity player standing in for the engine's boss-zone prefabs, which the
// stage loader (TestmapLoad.LoadBossZone) loads as "Boss/Boss_<name>_Zone" for a stage N-10 and
// places at the stage's BossZone entry. Each zone is a blank placeholder holding what its boss's
// scripts look up: the boss (BossObject with its MSBossBaseNew script and inspector values, the
// Center and SkillDirection anchors, the model whose collider is its body once it fights, the
// weapon points that follow its bones, its effects), the places it walks in to and back to, the
// spawners of its summons and the trigger that shows it when the hero walks in. The boss's
// skeleton holds the clips, events and bones its script plays and reads; art stays blank.
using System;
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using UnityEngine;
using static StartScene;

public static class BossPrefabs
{
    /// <summary>Registers the boss zones, their skeletons and the boss's AI tree.</summary>
    public static void Build()
    {
        // a boss is driven by its script; its unit's tree is loaded but never started
        Resources.NewPrefab("AI/Prefabs/AIBoss", typeof(BehaviorTree));
        // the hero's close attack (its melee skill, of no weapon type) at a boss come down on it
        BattlePrefabs.Animations(BattlePrefabs.SkeletonData("Hero/Marco_Upper"), "Shot_Front_");
        HugeHermit();
        RedPanther();
        Zgok();
        IronNokana();
        Aporkalypse();
    }

    /// <summary>
    /// HugeHermit: the bubbles (Attack1, fired on Event_Shot1), the shockwave that pulls in and
    /// then the melee (Attack2, Attack_C, fired on Event_Melee1), the lasers (Attack3), the summons
    /// (Attack_F) and the dust of its walk.
    /// </summary>
    static void HugeHermit()
    {
        Skeleton("Boss/HugeHermit", new[] { "Attack_A_Point", "Attack_B_Point", "Attack_C_Point", "Laser_Point1", "Laser_Point2" },
            Clip("Idle", 1f), Clip("Move", 1f), Clip("Die", 1f), Clip("Attack1", 1f, "Event_Shot1", 0.3f), Clip("Attack2", 1f),
            Clip("Attack3", 1f), Clip("Attack_C", 1f, "Event_Melee1", 0.5f), Clip("Attack_F", 1f, "Event_Attack_F", 0.5f));
        GameObject zone = Zone("Boss_HugeHermit_Zone", typeof(HugeHermitNew), out GameObject boss);
        HugeHermitNew hermit = boss.GetComponent<HugeHermitNew>();
        hermit.percentPatten = new int[5];
        hermit.m_NormalAttackPercent = 30;
        hermit.appearSpeed = 200f;
        hermit.weaponBoneATrans = Child(hermit.skeletonAnim.gameObject, "WeaponA").transform;
        hermit.weaponBoneBTrans = Child(hermit.skeletonAnim.gameObject, "WeaponB").transform;
        hermit.weaponBoneCTrans = Child(hermit.skeletonAnim.gameObject, "WeaponC").transform;
        hermit.weaponLaserBone1Trans = Child(hermit.skeletonAnim.gameObject, "Laser1").transform;
        hermit.weaponLaserBone2Trans = Child(hermit.skeletonAnim.gameObject, "Laser2").transform;
        hermit.LaserParticle1 = Effect(boss, "LaserParticle1");
        hermit.LaserParticle2 = Effect(boss, "LaserParticle2");
        hermit.Attack3Particle = Effect(boss, "Attack3Particle");
        hermit.m_CloseAttackEffect = Effect(boss, "CloseAttackEffect");
        hermit.Attack2_DistanceMin = 100f;
        hermit.Attack2_DistanceMax = 400f;
        hermit.Attack2_DelayShot1 = 0.1f;
        hermit.Attack2_DelayShot2 = 0.3f;
        hermit.Attack2_DelayShot3 = 0.5f;
        hermit.Attack2_DelayShot4 = 0.7f;
        // the shockwave's reach, left of the boss: the hero or a slug in it is pulled in
        GameObject range = Child(boss, "Attack3Range", typeof(BoxCollider), typeof(TriggerBox));
        range.transform.localPosition = new Vector3(-300f, 100f, 0f);
        range.GetComponent<BoxCollider>().isTrigger = true;
        range.GetComponent<BoxCollider>().size = new Vector3(600f, 400f, 400f);
        TriggerBox box = range.GetComponent<TriggerBox>();
        box.tagNames = new[] { Tags.Hero, Tags.Slug };
        box.TriggerSendOb = new[] { new TriggerObject { TriggerSendOb = boss, triggerEnter = "Attack3RangeEnter", triggerExit = "Attack3RangeExit" } };
        box.EffectName = string.Empty;
        hermit.Attack3Range = box;
        Summons(zone, hermit, 10110001);
        Resources.NewPrefab("Effects/Boss_HugeHermit_Dust");
        Resources.NewPrefab("Effects/Boss_HugeHermit_Dust_Back");
    }

    /// <summary>
    /// RedPanther: the gatling volleys at the points ahead of it (Attack1), the blast at the
    /// hero's ground (Attack2, fired on Action2), the charge (Attack_C_Type1 to 3) and the close
    /// hit (Attack_C, fired on Action3), the rush (pattern 4), the summons (Attack_F).
    /// </summary>
    static void RedPanther()
    {
        Skeleton("Boss/RedPanther", new[] { "Weapon_Point_B" },
            Clip("Idle", 1f), Clip("Move", 1f), Clip("Die", 1f), Clip("Attack1", 1f), Clip("Attack2", 1f, "Action2", 0.4f),
            Clip("Attack_C", 1f, "Action3", 0.5f), Clip("Attack_C_Type1", 0.5f), Clip("Attack_C_Type2", 1f), Clip("Attack_C_Type3", 1f, "Action3", 0.3f),
            Clip("Attack_F", 1f, "Event_Attack_F", 0.5f));
        Skeleton("Boss/RedPanther_Effect", new string[0], Clip("Fire_Earthquake", 0.5f), Clip("Fire_Gatling", 0.5f));
        GameObject zone = Zone("Boss_RedPanther_Zone", typeof(RedPantherMK2New), out GameObject boss);
        RedPantherMK2New panther = boss.GetComponent<RedPantherMK2New>();
        panther.percentPatten = new int[5];
        panther.m_NormalAttackPercent = 30;
        panther.appearSpeed = 200f;
        GameObject model = panther.skeletonAnim.gameObject;
        panther.weaponPointBoneBTrans = Child(model, "WeaponB").transform;
        // the gatling's aim: four points low ahead, four high ahead
        panther.tagerAction_A_1 = new GameObject[4];
        panther.tagerAction_A_2 = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            panther.tagerAction_A_1[i] = Child(boss, "TargetA1_" + i);
            panther.tagerAction_A_1[i].transform.localPosition = new Vector3(-200f - 100f * i, -40f, 0f);
            panther.tagerAction_A_2[i] = Child(boss, "TargetA2_" + i);
            panther.tagerAction_A_2[i].transform.localPosition = new Vector3(-200f - 100f * i, 40f, 0f);
        }
        panther.Attack2 = Child(boss, "Attack2");
        panther.Attack2.transform.localPosition = new Vector3(0f, 150f, 0f);
        panther.bottomEffect = SpineEffect(boss, "BottomEffect");
        panther.rightEffect = SpineEffect(boss, "RightEffect");
        panther.attackEffect = Child(boss, "AttackEffect");
        panther.attackEffect.SetActive(false);
        panther.m_EffectTargeting = Effect(boss, "EffectTargeting");
        // the front of the boss, where its charge and rush stop
        panther.m_StunWeapon = Child(boss, "StunWeapon");
        panther.m_StunWeapon.transform.localPosition = new Vector3(-150f, 0f, 0f);
        Summons(zone, panther, 10210001);
    }

    /// <summary>
    /// Zgok: it stands up in its zone (Apperance2), then fires its arm volleys (Attack_A, on
    /// Event_Shot1), has the ground blow up around the hero (Attack_B, on Event_Shot2), beams at the
    /// hero (Attack_D, on Event_Shot3), slams (Attack_E, on Event_Shot4) and hits close (Attack_C, on
    /// Event_Melee1); the summons (Attack_F).
    /// </summary>
    static void Zgok()
    {
        Skeleton("Boss/Zgok", new[] { "Weapon_Point1", "Weapon_Point2", "Boss-04_Eye1" },
            Clip("Idle", 1f), Clip("Move", 1f), Clip("Die", 1f), Clip("Apperance2", 1f), Clip("Attack_A", 1.5f, "Event_Shot1", 0.2f),
            Clip("Attack_B", 1f, "Event_Shot2", 0.3f), Clip("Attack_D", 1f, "Event_Shot3", 0.2f), Clip("Attack_E", 1f, "Event_Shot4", 0.3f),
            Clip("Attack_C", 1f, "Event_Melee1", 0.2f), Clip("Attack_Jump1", 0.5f), Clip("Attack_Jump2", 0.5f), Clip("Attack_F", 1f, "Event_Attack_F", 0.5f));
        GameObject zone = Zone("Boss_Zgok_Zone", typeof(ZgokNew), out GameObject boss);
        // it waits at its place, where it stands up
        boss.transform.localPosition = new Vector3(0f, 61f, 0f);
        ZgokNew zgok = boss.GetComponent<ZgokNew>();
        zgok.percentPatten = new int[5];
        zgok.m_NormalAttackPercent = 30;
        GameObject model = zgok.skeletonAnim.gameObject;
        zgok.weaponBoneATrans = Child(model, "WeaponA").transform;
        zgok.weaponBoneBTrans = Child(model, "WeaponB").transform;
        zgok.weaponBoneCTrans = Child(model, "WeaponC").transform;
        zgok._closeEffect = Player(boss, "CloseEffect");
        zgok.LeftWeaponParticle = Child(boss, "LeftWeaponParticle");
        zgok.RightWeaponParticle = Child(boss, "RightWeaponParticle");
        // the volleys' aim: three points ahead, low to high, for each arm
        zgok.LeftWeaponTaget = new Transform[3];
        zgok.RightWeaponTaget = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            zgok.LeftWeaponTaget[i] = Child(boss, "LeftTarget" + i).transform;
            zgok.LeftWeaponTaget[i].localPosition = new Vector3(-400f, -60f + 40f * i, 0f);
            zgok.RightWeaponTaget[i] = Child(boss, "RightTarget" + i).transform;
            zgok.RightWeaponTaget[i].localPosition = new Vector3(-600f, -60f + 40f * i, 0f);
        }
        zgok.Attack2LeftEffect = Child(boss, "Attack2LeftEffect");
        zgok.Attack2RightEffect = Child(boss, "Attack2RightEffect");
        zgok.Attack2Dummy = Child(boss, "Attack2Dummy");
        zgok.Attack2Dummy.transform.localPosition = new Vector3(-400f, -60f, 0f);
        zgok.Attack2DamegeRange = new GameObject[3];
        for (int i = 0; i < 3; i++) zgok.Attack2DamegeRange[i] = DamageRange(zgok.Attack2Dummy, "Range" + i, -200f + 200f * i);
        zgok.Attack3_Hero = Child(model, "Attack3_Hero");
        Child(zgok.Attack3_Hero, "Beam", typeof(ParticleSystem)).GetComponent<ParticleSystem>().loop = false;
        zgok.Attack3_Slug = Child(model, "Attack3_Slug");
        zgok.Attack4LeftEffect = Child(boss, "Attack4LeftEffect");
        zgok.Attack4RightEffect = Child(boss, "Attack4RightEffect");
        zgok.Attack4HitEffect = new[] { Child(boss, "Attack4HitEffect0"), Child(boss, "Attack4HitEffect1") };
        zgok.Attack4DamegeRange = new GameObject[5];
        for (int i = 0; i < 5; i++) zgok.Attack4DamegeRange[i] = DamageRange(boss, "SlamRange" + i, -100f - 100f * i);
        zgok.Attack5Effect = new[] { Player(model, "Attack5Effect0"), Player(model, "Attack5Effect1") };
        zgok.m_Shadow = Child(boss, "Shadow");
        Summons(zone, zgok, 10310001);
    }

    /// <summary>
    /// A place where the boss's attack blows up for a moment once it is switched on: the hero or a
    /// slug in it is hit (its TriggerDamage, set by the boss's script).
    /// </summary>
    static GameObject DamageRange(GameObject parent, string name, float x)
    {
        GameObject go = Child(parent, name, typeof(BoxCollider), typeof(TriggerBox));
        go.transform.localPosition = new Vector3(x, 0f, 0f);
        go.GetComponent<BoxCollider>().isTrigger = true;
        go.GetComponent<BoxCollider>().size = new Vector3(200f, 200f, 400f);
        TriggerBox box = go.GetComponent<TriggerBox>();
        box.tagNames = new[] { Tags.Hero, Tags.Slug };
        box.TriggerSendOb = new TriggerObject[0];
        box.EffectName = string.Empty;
        box.DelayDestory = true;
        box.DelayDestoryTime = 0.3f;
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// IronNokana: the shots at the hero (Attack1), the volley behind it (Attack2), the fire ahead
    /// (Attack4 clip, pattern 3), the spread around the hero (Attack3 clip, fired on Event_Shot3,
    /// pattern 4), the charge across the arena (Attack_C_Type1 and 2), the summons (Attack_F).
    /// </summary>
    static void IronNokana()
    {
        Skeleton("Boss/IronNokana", new[] { "Weapon_Point1", "Weapon_Point2", "Weapon_Point4" },
            Clip("Idle", 1f), Clip("Move_Front_", 1f), Clip("Move_Back_", 1f), Clip("Die", 1f), Clip("Attack1", 1f), Clip("Attack2", 0.5f),
            Clip("Attack3", 1f, "Event_Shot3", 0.5f), Clip("Attack4", 3f), Clip("Attack_C_Type1", 0.5f), Clip("Attack_C_Type2", 1f),
            Clip("Attack_F", 1f, "Event_Attack_F", 0.5f));
        Skeleton("Boss/IronNokana_Effect", new string[0], Clip("Explosion3", 0.5f));
        GameObject zone = Zone("Boss_IronNokana_Zone", typeof(IronNokanaNew), out GameObject boss);
        IronNokanaNew nokana = boss.GetComponent<IronNokanaNew>();
        nokana.percentPatten = new int[5];
        nokana.m_NormalAttackPercent = 30;
        nokana.appearSpeed = 200f;
        nokana.m_PublicTransform = Child(zone, "PublicTransform").transform;
        nokana.m_TransAttack2Positon = Child(zone, "Attack2Position").transform;
        nokana.closeAttackPositionTrans = Child(zone, "CloseAttackPosition").transform;
        // the weapons on the bones follow them; the one behind stays off the turning skeleton
        GameObject model = nokana.skeletonAnim.gameObject;
        nokana.Attack1Weapon = Child(model, "Attack1Weapon", typeof(GFollowBone));
        nokana.Attack3Weapon = Child(model, "Attack3Weapon", typeof(GFollowBone));
        nokana.Attack4Weapon = Child(model, "Attack4Weapon", typeof(GFollowBone));
        nokana.Attack2Weapon = Child(boss, "Attack2Weapon");
        nokana.Attack5Weapon = Child(boss, "Attack5Weapon");
        nokana.m_1stPatternEffect = Player(boss, "1stPatternEffect");
        nokana.m_3rdPatternEffect = Player(boss, "3rdPatternEffect");
        nokana.m_4thPatternEffect = Player(boss, "4thPatternEffect");
        nokana.m_5thPatternEffect = Player(boss, "5thPatternEffect");
        nokana.m_CloseWeaponEffect = Player(boss, "CloseWeaponEffect");
        nokana.Attack2Effect = SpineEffect(boss, "Attack2Effect", "Boss/IronNokana_Effect");
        Summons(zone, nokana, 10410001);
    }

    /// <summary>
    /// Aporkalypse: it comes in on its Appear clip, then patrols between its two places firing down
    /// from its two muzzles at the hero below it (Attack), its helpers let out again and again; below
    /// half its HP it rises (Appear_Top), drops bombs on the hero and comes down on it (Appear_Down).
    /// </summary>
    static void Aporkalypse()
    {
        Skeleton("Boss/Aporkalypse", new[] { "Enemy1", "Enemy2", "effect_left", "effect_right" },
            Clip("Idle", 1f), Clip("Move", 1f), Clip("Die", 1f), Clip("Appear", 1f), Clip("Attack", 1f), Clip("Appear_Top", 1f),
            Clip("Appear_Down", 1f), Clip("Attack5_Type2", 1f));
        GameObject zone = Zone("Boss_Aporkalypse_Zone", typeof(AporkalypseCopyNew), out GameObject boss);
        AporkalypseCopyNew pork = boss.GetComponent<AporkalypseCopyNew>();
        pork.percentPatten = new int[5];
        pork.m_Height = 120f;
        GameObject model = pork.skeletonAnim.gameObject;
        pork.m_PublicTransform = Child(zone, "PublicTransform").transform;
        pork.m_1stPatternEffect = new[] { Player(model, "EffectLeft"), Player(model, "EffectRight") };
        foreach (ParticlePlayer muzzle in pork.m_1stPatternEffect) muzzle.gameObject.AddComponent<GFollowBone>();
        pork.m_TeleportEffect1 = Player(boss, "TeleportEffect1");
        pork.m_TeleportEffect2 = Player(boss, "TeleportEffect2");
        pork.LeftTran = Child(zone, "LeftPos").transform;
        pork.LeftTran.localPosition = new Vector3(-500f, 0f, 0f);
        pork.RightTran = Child(zone, "RightPos").transform;
        pork.RightTran.localPosition = new Vector3(100f, 0f, 0f);
        // the reach of its fire, below it
        GameObject fire = Child(boss, "DamageRange", typeof(BoxCollider));
        fire.GetComponent<BoxCollider>().isTrigger = true;
        fire.GetComponent<BoxCollider>().size = new Vector3(300f, 100f, 100f);
        fire.SetActive(false);
        pork._attack2Set = new AporkalypseCopyNew.Attack2Set { _hitEffects = new GameObject[0], _delayTime = new float[0], _damageRanges = new[] { fire } };
        pork.cycleCallList = new List<SpawnType> { Spawner(zone, "Helper", -200f, 10510001) };
    }

    /// <summary>A particle player of the boss with its one particle system.</summary>
    static ParticlePlayer Player(GameObject boss, string name)
    {
        GameObject go = Child(boss, name, typeof(ParticleSystem), typeof(ParticlePlayer));
        go.GetComponent<ParticleSystem>().loop = false;
        go.GetComponent<ParticlePlayer>().Particles = new List<ParticleSystem> { go.GetComponent<ParticleSystem>() };
        return go.GetComponent<ParticlePlayer>();
    }

    /// <summary>An effect of the boss on a skeleton of its own, playing on track 1.</summary>
    static SkeletonAnimation SpineEffect(GameObject boss, string name, string skeleton = "Boss/RedPanther_Effect")
    {
        SkeletonAnimation effect = Child(boss, name, typeof(SkeletonAnimation)).GetComponent<SkeletonAnimation>();
        effect.skeletonDataAsset = Resources.Load<SkeletonDataAsset>(skeleton);
        return effect;
    }

    /// <summary>
    /// The scene's effect manager with the pool it spawns its effects (Effects/NAME) in, the boss's
    /// dust among them.
    /// </summary>
    internal static void BuildEffectManager()
    {
        GameObject pool = new GameObject("EffectPool");
        pool.SetActive(false);
        pool.AddComponent<PathologicalGames.SpawnPool>().poolName = "EffectPool";
        pool.SetActive(true);
        new GameObject("EffectManager").AddComponent<EffectManager>().effectSpawnPool = pool.GetComponent<PathologicalGames.SpawnPool>();
    }

    /// <summary>
    /// A zone: the boss 300 to the right of the zone's place, where it waits unseen; the place it
    /// walks in to (the zone's place) and the one behind it; the trigger 700 to the left that shows
    /// it when the hero walks in.
    /// </summary>
    static GameObject Zone(string name, Type script, out GameObject boss)
    {
        // the stage loader sets the zone's sector on its MSGameObject; helpers are let out under the
        // object tagged BossZone
        GameObject zone = Resources.NewPrefab("Boss/" + name, typeof(MSGameObject));
        zone.tag = "BossZone";
        boss = Child(zone, "Boss", typeof(CharacterController), typeof(BossObject), typeof(HeroController), script);
        boss.tag = "Enemy";
        boss.layer = LayerMask.NameToLayer("Enemy");
        // the boss's place (its Center) is the middle of its body, 60 above its feet
        boss.transform.localPosition = new Vector3(300f, 61f, 0f);
        boss.GetComponent<CharacterController>().height = 120f;
        Child(boss, "Center");
        Child(boss, "SkillDirection");
        // the body the boss moves with; hits go to the model's collider
        GameObject body = Child(boss, "Collider", typeof(BoxCollider));
        body.layer = LayerMask.NameToLayer("DetectRayTarget");
        body.GetComponent<BoxCollider>().isTrigger = true;
        // the model's collider is the boss's body once the boss fights (BossStart tags it)
        GameObject model = Child(boss, "Model", typeof(SkeletonAnimation), typeof(BoxCollider));
        model.tag = "MainModel";
        model.layer = LayerMask.NameToLayer("DetectRayTarget");
        model.GetComponent<BoxCollider>().isTrigger = true;
        model.transform.localPosition = new Vector3(0f, -60f, 0f);
        model.GetComponent<BoxCollider>().center = new Vector3(0f, 150f, 0f);
        model.GetComponent<BoxCollider>().size = new Vector3(160f, 300f, 400f);

        MSBossBaseNew b = boss.GetComponent<MSBossBaseNew>();
        b.skeletonAnim = model.GetComponent<SkeletonAnimation>();
        b.m_center = boss.transform.Find("Center");
        b.appearTran = Child(zone, "AppearPos").transform;
        b.BackTran = Child(zone, "BackPos").transform;
        b.BackTran.localPosition = new Vector3(600f, 0f, 0f);

        GameObject trigger = Child(zone, "BossTrigger", typeof(BoxCollider), typeof(TriggerSendMessage));
        trigger.transform.localPosition = new Vector3(-700f, 200f, 0f);
        trigger.GetComponent<BoxCollider>().isTrigger = true;
        trigger.GetComponent<BoxCollider>().size = new Vector3(20f, 400f, 400f);
        TriggerSendMessage show = trigger.GetComponent<TriggerSendMessage>();
        show.Ob = boss;
        show.funcName = "BossEffectShow";
        return zone;
    }

    /// <summary>
    /// The two summons: each a spawner of the zone letting out a monster of the stage, the first
    /// and the one after it.
    /// </summary>
    static void Summons(GameObject zone, MSBossBaseNew boss, int monster)
    {
        boss._1stSpawnChild = new[] { Spawner(zone, "Summon1", -100f, monster) };
        boss._2ndSpawnChild = new[] { Spawner(zone, "Summon2", 100f, monster + 1) };
    }

    static SpawnType Spawner(GameObject zone, string name, float x, int monster)
    {
        GameObject go = Child(zone, name, typeof(SpawnType));
        go.transform.localPosition = new Vector3(x, 0f, 0f);
        SpawnType spawner = go.GetComponent<SpawnType>();
        spawner.sector = 1;
        spawner.Type = SpawnType.Spawn_Type.SpawnType1;
        spawner.SpawnEnemyIndex = new[] { monster };
        spawner.EnemyIndex = new int[0];
        spawner.SpawnEnemyTime = new[] { 0f };
        spawner.TriggerBox = Child(go, "TriggerBox");
        return spawner;
    }

    /// <summary>An effect of the boss, off until its attack plays it once.</summary>
    static ParticleSystem Effect(GameObject boss, string name)
    {
        GameObject go = Child(boss, name, typeof(ParticleSystem));
        ParticleSystem effect = go.GetComponent<ParticleSystem>();
        effect.loop = false;
        effect.duration = 0.5f;
        go.SetActive(false);
        return effect;
    }

    /// <summary>A clip of a boss's skeleton, with the event its script waits for.</summary>
    static Spine.Animation Clip(string name, float duration, string evt = null, float at = 0f)
    {
        List<Spine.Timeline> timelines = new List<Spine.Timeline>();
        if (evt != null)
        {
            Spine.EventTimeline events = new Spine.EventTimeline(1);
            events.SetFrame(0, at, new Spine.Event(new Spine.EventData(evt)));
            timelines.Add(events);
        }
        return new Spine.Animation(name, timelines, duration);
    }

    /// <summary>A boss's skeleton registered under its path: its bones and clips.</summary>
    static void Skeleton(string path, string[] bones, params Spine.Animation[] clips)
    {
        SkeletonDataAsset asset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
        Spine.SkeletonData data = asset.GetSkeletonData(true);
        foreach (string bone in bones) data.AddBone(new Spine.BoneData(bone, null));
        foreach (Spine.Animation clip in clips) data.AddAnimation(clip);
        Resources.RegisterAsset(path, asset);
    }

    /// <summary>
    /// Watches a boss stage's bosses and reports their steps: the zone loaded, the warning screen
    /// and the music, each step of the boss's script (its state but idling) and each clip it starts
    /// (its attacks and summons). The boss's HP, hits and death are told as any enemy's, and its
    /// summons' too.
    /// </summary>
    internal class Watch
    {
        readonly Action<string> report;
        readonly Dictionary<MSBossBaseNew, string> steps = new Dictionary<MSBossBaseNew, string>();
        object warning = false, music;

        public Watch(Action<string> report)
        {
            this.report = report;
        }

        public void Look()
        {
            foreach (MSBossBaseNew boss in UnityEngine.Object.FindObjectsOfType<MSBossBaseNew>())
            {
                if (boss.BossObject == null || boss.BossObject.GetUnitInfo() == null) continue;
                string name = "boss " + boss.BossObject.Name;
                string was;
                if (!steps.TryGetValue(boss, out was))
                {
                    report(name + " waits in its zone " + boss.transform.parent.name.Replace("(Clone)", "") + " at " + BattleScene.Pos(boss));
                    // each clip its script starts, but its walk and its rest
                    boss.skeletonAnim.state.Start += (state, e) =>
                    {
                        string clip = state.ToString();
                        if (!clip.StartsWith("Move") && clip != "Idle" && !boss.BossObject.IsDead) report(name + " plays " + clip);
                    };
                }
                else if (boss._state.ToString() != was && boss._state != MSBossBaseNew.State.None && boss._state != MSBossBaseNew.State.Idle && !boss.BossObject.IsDead)
                {
                    report(name + " " + boss._state + " at " + BattleScene.Pos(boss));
                }
                steps[boss] = boss._state.ToString();
            }
            if (steps.Count == 0) return;
            object[] now = LuaScriptMgr.Instance.DoString("return UIPopupManager.shown[88] == true, SoundController.bgm");
            if (!Equals(now[0], warning))
            {
                warning = now[0];
                report("boss warning screen " + ((bool)warning ? "shown" : "hidden"));
            }
            if (!Equals(now[1], music))
            {
                music = now[1];
                report("music " + (music ?? "off"));
            }
        }
    }
}
