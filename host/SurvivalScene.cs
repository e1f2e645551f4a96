// The host's part of the Unity player for the survival mode: the survival scene, built in code as
// BattleScene builds the demo battle (the survival manager with its phases, the wave timer, the
// score, the prisoners' rewards, the loading panel, the survival camera, the pools, the sound and
// mission managers, and the HUD with the labels the managers write), and the phase maps that
// AliveModeManager loads by name ("GameMode/Survival/Phase1", "Phase2": the start positions, the
// ground, the sector and the wave with its spawn groups). The units are the factory's prefabs
// (BattlePrefabs); the MSGameObject characters of the older scripts that the survival spawns get
// here what those prefabs hold besides: their state machines and controllers and the
// animations their states play. The bundle's SurvivalPlay does the survival's data load. Also the
// player's part, played only on the HUD (a finger on the stick, the fire and grenade buttons),
// and the survival's steps, which the host prints and the tests check. What the modes build and play
// alike is BattleScene's.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using static StartScene;

public static class SurvivalScene
{
    public const int Level = 3;
    public const string Name = "SurvivalMode";

    /// <summary>
    /// Registers the survival scene, the phase maps, the characters' state machines and the
    /// project's layer collisions.
    /// </summary>
    public static void Build()
    {
        BattleScene.BuildPrefabs();
        BuildCharacters();
        SkillScene.BuildPrefabs();
        // phase 1: two stages of rebels; phase 2: one stage of bazooka rebels
        BuildPhase(1, new[] { new[] { 90101001 }, new[] { 90101001, 90101001 } });
        BuildPhase(2, new[] { new[] { 90101002 } });
        EngineLoop.RegisterScene(Level, Name, BuildScene);
    }

    static void Default(MSState state)
    {
        state.IsDefault = true;
    }

    /// <summary>
    /// The character's centre, where its attack lines and effects start, and its body on the
    /// layer that attack lines and hits look for.
    /// </summary>
    static void Body(GameObject character, float centre)
    {
        GameObject c = Child(character, "Center");
        c.transform.localPosition = new Vector3(0f, centre, 0f);
        BattleScene.SetField(character.GetComponent<MSGameObject>(), "m_center", c.transform);
        character.transform.Find("Body").gameObject.layer = LayerMask.NameToLayer("DetectRayTarget");
    }

    /// <summary>
    /// What the older scripts' hero and enemy prefabs hold besides what BattlePrefabs gives them:
    /// the state machine with its controller, the hero's layer, the colours a hit flashes back to,
    /// gravity, the centre and the body the attack lines look for, the animations their states
    /// play on the skeletons of their table rows, and the bone their weapons follow.
    /// </summary>
    static void BuildCharacters()
    {
        GameObject hero = (GameObject)Resources.Load("BasePrefabs/Hero/MSHero");
        hero.layer = LayerMask.NameToLayer("Player");
        hero.AddComponent<StateController>();
        Default(hero.AddComponent<HeroStandState>());
        hero.AddComponent<HeroMoveState>();
        hero.AddComponent<HeroAttackState>();
        hero.AddComponent<HeroSkillState>();
        hero.AddComponent<DamagedState>();
        hero.AddComponent<HeroDieState>();
        hero.AddComponent<MSHeroController>();
        hero.AddComponent<MSObjectShareInof>();
        hero.GetComponent<Locomotion>().gravity = 2000f;
        Body(hero, 40f);
        // the grenades its data's info holds as saved on the prefab (the factory fills the rest
        // from the hero's rows): three, one more back each 10 s
        hero.GetComponent<MSHeroData>().Info.bombNum = 3;
        hero.GetComponent<MSHeroData>().Info.bombTime = 10f;

        // the hero's poses with each kind of weapon (a gun's name, or one letter), the attack state
        // blending between them, its idles, its end poses and its death
        List<string> poses = new List<string> { "Lobby_Idle1", "Lobby_Idle2", "Lobby_Idle3", "Victory", "Fail", "Die" };
        foreach (string pose in new[] { "Stand_Front_", "Stand_Top_", "StandShot_Front_", "StandShot_Top_", "Move_Front_", "Move_Top_",
            "MoveShot_Front_", "MoveShot_Top_", "Jump_Front_", "Jump_Down_", "JumpShot_Front_", "JumpShot_Top_", "JumpShot_Down_",
            "Sit_Front_", "SitShot_Front_" })
        {
            foreach (string weapon in new[] { "Rifle", "MachineGun", "S", "C", "R", "F", "L", "P", "Grenade" }) poses.Add(pose + weapon);
        }
        BattlePrefabs.Animations(BattlePrefabs.SkeletonData("Hero/Marco"), poses.ToArray());
        // the hero holds its weapons at the "Weapon" bone of its skeleton, at its hands
        BattlePrefabs.SkeletonData("Hero/Marco").AddBone(new Spine.BoneData("Weapon", null) { x = 20f, y = 40f });
        GameObject heroWeapon = (GameObject)Resources.Load("BasePrefabs/Weapon/MSHeroWeapon");
        BattleScene.SetField(heroWeapon.AddComponent<GFollowBone>(), "_boneName", "Weapon");

        // the enemies: a rebel that arms itself and shoots the hero within its attack radius (its
        // serialised info: a shooter, 500 units), moving in between, with the states it acts in
        GameObject enemy = (GameObject)Resources.Load("BasePrefabs/Enemy/MSEnemy");
        MSEnemyInfo enemyInfo = enemy.GetComponent<MSEnemyData>().Info;
        enemyInfo.AttackType = AttackType.Shot;
        enemyInfo.AttackRadius = 500f;
        enemy.AddComponent<StateController>();
        Default(enemy.AddComponent<StandState>());
        enemy.AddComponent<MoveState>();
        enemy.AddComponent<AttackState>();
        enemy.AddComponent<DamagedState>();
        enemy.AddComponent<DieState>();
        enemy.AddComponent<SmartController>();
        enemy.AddComponent<MSObjectShareInof>();
        // it faces its target, but while its controller pauses that for a move of its own
        enemy.transform.Find("Components").gameObject.AddComponent<UpdateLeftRightDirection>();
        enemy.GetComponent<Locomotion>().gravity = 2000f;
        Body(enemy, 40f);
        // the rebels' shot with their rifle fires its bullet (Event_Shot) as it starts and lasts 1 s,
        // the weapon's fire period
        foreach (string rebel in new[] { "Enemy/Rebel", "Enemy/RebelBazooka" })
        {
            Spine.SkeletonData rebelData = BattlePrefabs.SkeletonData(rebel);
            if (rebelData.FindAnimation("StandShot_Front_Rifle") == null)
            {
                Spine.EventTimeline shot = new Spine.EventTimeline(1);
                shot.SetFrame(0, 0f, new Spine.Event(new Spine.EventData("Event_Shot")));
                rebelData.AddAnimation(new Spine.Animation("StandShot_Front_Rifle", new List<Spine.Timeline> { shot }, 1f));
            }
            BattlePrefabs.Animations(rebelData, "Stand_Front_", "Stand_Front_Rifle", "Move_Front_Rifle");
            if (rebelData.FindBone("Weapon") == null) rebelData.AddBone(new Spine.BoneData("Weapon", null) { x = 20f, y = 40f });
        }

        // the prisoner: tied up until a shot of the hero's hits its collider, then its repeated
        // actions, its fall and its escape
        GameObject npc = (GameObject)Resources.Load("BasePrefabs/NPC/MSNPC");
        npc.AddComponent<StateController>();
        Default(npc.AddComponent<NPCStandState>());
        npc.AddComponent<NPCRepeatActionState>();
        npc.AddComponent<NPCDownState>();
        npc.AddComponent<NPCEscapeState>();
        npc.AddComponent<PrisonerController>();
        GameObject centre = Child(npc, "Center");
        centre.transform.localPosition = new Vector3(0f, 30f, 0f);
        BattleScene.SetField(npc.GetComponent<MSGameObject>(), "m_center", centre.transform);
        GameObject rope = Child(npc, "Collider", typeof(BoxCollider));
        rope.transform.localPosition = new Vector3(0f, 30f, 0f);
        rope.GetComponent<BoxCollider>().isTrigger = true;
        rope.GetComponent<BoxCollider>().size = new Vector3(40f, 60f, 200f);
        ItemCollisionNotifier hit = rope.AddComponent<ItemCollisionNotifier>();
        hit.Target = npc;
        hit.OnTriggerEnterFunctionName = "SendMessage_OnRelease";
        BattlePrefabs.Animations(BattlePrefabs.SkeletonData("NPC/Prisoner"), "Down");
        // their rifle, at the "Weapon" bone of their skeleton, as the hero's
        GameObject enemyWeapon = (GameObject)Resources.Load("BasePrefabs/Weapon/MSEnemyWeapon");
        BattleScene.SetField(enemyWeapon.AddComponent<GFollowBone>(), "_boneName", "Weapon");
    }

    /// <summary>
    /// The phase map "GameMode/Survival/Phase{n}": its map manager with the start positions, the
    /// ground, the sector n with its camera bounds, and the wave n whose stages are spawn groups
    /// of the enemies given (each stage one group at x 600).
    /// </summary>
    static void BuildPhase(int n, int[][] stages)
    {
        GameObject map = Resources.NewPrefab("GameMode/Survival/Phase" + n, typeof(SurvivalMapData));
        SurvivalMapData data = map.GetComponent<SurvivalMapData>();

        data.mapManager = Child(map, "MapManager");
        Child(data.mapManager, "HeroStartPosition").transform.localPosition = new Vector3(100f, 1f, 0f);
        Child(data.mapManager, "SlugStartPosition").transform.localPosition = new Vector3(60f, 1f, 0f);

        data.ground = Child(map, "Ground", typeof(BoxCollider));
        data.ground.tag = "Ground";
        data.ground.layer = LayerMask.NameToLayer("DetectRayGround");
        BoxCollider ground = data.ground.GetComponent<BoxCollider>();
        ground.center = new Vector3(500f, -50f, 0f);
        ground.size = new Vector3(2000f, 100f, 400f);

        data.Sector = Child(map, "Sector", typeof(Sector));
        data.Sector.tag = "Sector";
        Sector sector = data.Sector.GetComponent<Sector>();
        sector.sector = n;
        sector.CamL = Child(data.Sector, "CamL");
        sector.CamR = Child(data.Sector, "CamR");
        sector.CamU = Child(data.Sector, "CamU");
        sector.CamD = Child(data.Sector, "CamD");
        sector.CamR.transform.localPosition = new Vector3(1000f, 0f, 0f);
        sector.CamU.transform.localPosition = new Vector3(0f, 400f, 0f);
        sector.TriggerL = Child(data.Sector, "TriggerL");

        data.wave = Child(map, "Wave", typeof(AliveModeWaveManager));
        AliveModeWaveManager wave = data.wave.GetComponent<AliveModeWaveManager>();
        wave.m_Wave = n;
        wave.m_AdditionalTime = 60f;
        for (int s = 0; s < stages.Length; s++)
        {
            GameObject group = Child(data.wave, "Stage" + (s + 1), typeof(SpawnTypeGroup));
            group.transform.localPosition = new Vector3(600f, 1f, 0f);
            SpawnTypeGroup spawn = group.GetComponent<SpawnTypeGroup>();
            spawn.m_SectorID = n;
            spawn.m_AdditionalTime = 10f;
            spawn.m_SpawnInfo = Array.ConvertAll(stages[s], id => new SpawnTypeGroup.SpawnInfo { m_EnemyIndex = id, m_SpawnTime = 0.5f });
            // phase 1's second stage holds a prisoner
            spawn.m_NpcInfo = n == 1 && s == 1 ? new[] { new SpawnTypeGroup.NpcInfo { m_npcIndex = 1, m_SpawnTime = 0.5f } } : new SpawnTypeGroup.NpcInfo[0];
            wave.m_Group.Add(new AliveModeWaveManager.SpawnGroup { m_Group = new List<GameObject> { group } });
        }
    }

    /// <summary>The survival scene: what the survival's scene file holds.</summary>
    static void BuildScene()
    {
        // the camera rig: the survival's controller, with one sector slot a phase
        CameraController_Alive cam = BattleScene.BuildCameraRig<CameraController_Alive>();
        cam.smoothTime = 0.1f;
        cam.sectorNumber = 1;
        cam._sectorObjects = new Sector[2];
        SkillScene.BuildDirecting(cam.MainCam);
        cam.gameObject.SetActive(true);

        // the pools the factory spawns into: weapons come out inactive, to be set to their row
        // before they are switched on, and skills too, to be switched on at their owner's hands;
        // bullets and effects are not recycled early
        foreach (string pool in new[] { "MSGameObject", "MSWeapon", "MSSkill", "MSBullet", "MSEffect" })
        {
            GameObject go = new GameObject(pool);
            go.SetActive(false);
            PathologicalGames.SpawnPool spawnPool = go.AddComponent<PathologicalGames.SpawnPool>();
            spawnPool.poolName = pool;
            spawnPool.defaultObjectActive = pool != "MSWeapon" && pool != "MSSkill";
            spawnPool.preloadPrefabRecycle = pool != "MSBullet" && pool != "MSEffect";
            go.SetActive(true);
        }

        BattleScene.BuildManagers();

        BuildHud();

        // the survival manager: two phases, their maps loaded by name when they come
        GameObject managerGo = new GameObject("AliveModeManager");
        managerGo.SetActive(false);
        AliveModeManager manager = managerGo.AddComponent<AliveModeManager>();
        manager.m_Config.Add(new AliveModeManager.ModeConfig());
        manager.m_Config.Add(new AliveModeManager.ModeConfig());
        managerGo.SetActive(true);

        // the prisoners' rewards and their effects on the hero and the slug
        GameObject prison = new GameObject("AlivePrisonManager");
        prison.SetActive(false);
        AlivePrisonManager rewards = prison.AddComponent<AlivePrisonManager>();
        rewards.m_HeroImmuneEffect = Child(prison, "HeroImmune", typeof(ParticlePlayer)).GetComponent<ParticlePlayer>();
        rewards.m_SlugImmuneEffect = Child(prison, "SlugImmune", typeof(ParticlePlayer)).GetComponent<ParticlePlayer>();
        rewards.m_HeroPowerUpEffect = Child(prison, "HeroPowerUp", typeof(ParticlePlayer)).GetComponent<ParticlePlayer>();
        rewards.m_slugPowerUpEffect = Child(prison, "SlugPowerUp", typeof(ParticlePlayer)).GetComponent<ParticlePlayer>();
        rewards.m_DoublePointEffect = Child(prison, "DoublePoint", typeof(ParticlePlayer)).GetComponent<ParticlePlayer>();
        prison.SetActive(true);

        // the survival's data load, in the bundle
        BattleScene.BuildLuaObject("LuaSurvivalPlay", "SurvivalPlay");
    }

    /// <summary>
    /// The survival's HUD under its UI camera: the stick and the fire and jump buttons sending to
    /// the input connector, the hero's HP bar, the score and its combo, the wave and stage labels
    /// and the stage banner, the clock with its bar and the time added, the mid-boss panel and the
    /// loading panel.
    /// </summary>
    static void BuildHud()
    {
        GameObject root = BattleScene.BuildScreenRoot();
        GameObject hud = BattleScene.BuildControls(root);
        Child(hud, "HeroHP", typeof(UISlider));
        BattleScene.Widget(hud, "BtnSkill", 360f, -100f, 100f).AddComponent<UIButton>();

        // the score, the combo that pops over it and the stage banner
        GameObject scoreGo = Child(hud, "Score");
        scoreGo.SetActive(false);
        ScoreManager score = scoreGo.AddComponent<ScoreManager>();
        BattleScene.SetField(score, "m_ScoreText", Child(scoreGo, "ScoreText", typeof(UILabel)).GetComponent<UILabel>());
        GameObject combo = Child(scoreGo, "Combo", typeof(UILabel), typeof(TweenScale), typeof(TweenPosition));
        BattleScene.SetField(score, "m_ComboCountText", combo.GetComponent<UILabel>());
        score.m_ScaleTween = combo.GetComponent<TweenScale>();
        score.m_ComboPosition = combo.GetComponent<TweenPosition>();
        GameObject banner = Child(scoreGo, "StageBanner", typeof(TweenPosition), typeof(TweenScale));
        score.m_Stage = banner.GetComponent<TweenPosition>();
        score.m_StageText = Child(banner, "StageText", typeof(UILabel)).GetComponent<UILabel>();
        score.m_UISectorWave = Child(scoreGo, "SectorWave", typeof(UILabel)).GetComponent<UILabel>();
        scoreGo.SetActive(true);

        // the clock: its label, its bar and the time added
        GameObject timerGo = Child(hud, "Timer");
        timerGo.SetActive(false);
        AliveModeTimer timer = timerGo.AddComponent<AliveModeTimer>();
        timer.TimerLabel = Child(timerGo, "TimerLabel", typeof(UILabel)).GetComponent<UILabel>();
        timer.m_Timer = Child(timerGo, "TimerBar", typeof(UIProgressBar)).GetComponent<UIProgressBar>();
        GameObject delta = Child(timerGo, "DeltaTime", typeof(UILabel), typeof(TweenScale));
        timer.m_DeltaTime = delta.GetComponent<UILabel>();
        timer.m_ScaleTween = delta.GetComponent<TweenScale>();
        timerGo.SetActive(true);

        // the mid-boss's name panel
        Child(root, "InGameUI_Alive_Stick/Panel/BossName", typeof(UILabel));

        // the loading panel shown between the phases
        GameObject loadingGo = Child(root, "SurvivalModeMapLoading");
        loadingGo.SetActive(false);
        SurvivalModeMapLoading loading = loadingGo.AddComponent<SurvivalModeMapLoading>();
        loading.m_FadeObject = Child(loadingGo, "LoadingPanel");
        loading.m_FadeObject.SetActive(false);
        loading.m_LoadingImage = Child(loading.m_FadeObject, "LoadingImage", typeof(UISprite)).GetComponent<UISprite>();
        loading.m_GameComment = Child(loading.m_FadeObject, "GameComment", typeof(UILabel)).GetComponent<UILabel>();
        loadingGo.SetActive(true);
    }

    // ---- the player's part: fingers on the HUD ----

    public const string Won = "survival cleared";
    public const string Lost = "survival failed";

    // ---- the survival's steps ----

    /// <summary>
    /// Watches the survival and reports each step: the phase and the loading panel between the
    /// phases; the hero's position and HP and each hit on it; each enemy's appearance, HP and
    /// death; the HUD as the managers write it: the wave and stage labels, the stage banner, the
    /// score, the time added and the clock's label, and the clock each 5 s it runs; and the end.
    /// </summary>
    class Watch : BattleScene.StepWatch
    {
        readonly Dictionary<string, string> shown = new Dictionary<string, string>();
        int phase = -1;
        bool loadingShown;
        int clock = -1;
        public string End;
        readonly SkillScene.Watch Skills;
        readonly HashSet<MSGameObject> prisoners = new HashSet<MSGameObject>();

        // A prisoner released, told with the reward its row gives (the prisoners' manager gives it).
        public void OnRelease(MSNPCInfo info)
        {
            report("prisoner " + info.Name + " released, reward " + info.Reward);
        }

        public Watch(Action<string> report) : base(report)
        {
            Skills = new SkillScene.Watch(report);
        }

        // A HUD label, told when its text changes.
        void Label(string name, UILabel label)
        {
            if (label == null) return;
            string was;
            if (!shown.TryGetValue(name, out was) || was != label.text)
            {
                shown[name] = label.text;
                if (label.text != "") report(name + " \"" + label.text + "\"");
            }
        }

        public void Look()
        {
            AliveModeManager manager = AliveModeManager.m_Instance;
            if (manager == null) return;
            if (manager.CurrentPhase != phase && manager.CurrentPhase < manager.m_Config.Count)
            {
                phase = manager.CurrentPhase;
                report("phase " + (phase + 1));
            }
            SurvivalModeMapLoading loading = SurvivalModeMapLoading.m_Instance;
            if (loading != null && loading.m_FadeObject.activeSelf != loadingShown)
            {
                loadingShown = loading.m_FadeObject.activeSelf;
                report(loadingShown ? "loading panel shown" : "loading panel hidden");
            }

            GameObject heroGo = GameObject.FindWithTag("Hero");
            MSGameObject hero = heroGo != null ? heroGo.GetComponent<MSGameObject>() : null;
            if (hero != null && hero.GameObjectData != null)
            {
                int h = hero.GameObjectData.HP;
                HeroHit(h, hero.GameObjectData.MaxHP, () => "an enemy", BattleScene.HpBar);
                Hero(h, "hero at " + BattleScene.Pos(hero) + ", HP " + h + "/" + hero.GameObjectData.MaxHP);
            }
            foreach (MSGameObject m in UnityEngine.Object.FindObjectsOfType<MSGameObject>())
            {
                if (m.CompareTag("NPC") && m.GameObjectData != null && prisoners.Add(m)) report("prisoner " + m.name + " at " + BattleScene.Pos(m));
                if (!m.CompareTag("Enemy") || m.GameObjectData == null) continue;
                // a unit the pool hands out again starts a new life
                if (dead.Contains(m))
                {
                    if (m.IsDead) continue;
                    dead.Remove(m);
                    hp.Remove(m);
                }
                int h = m.GameObjectData.HP;
                UnitHp(m, "enemy " + m.name + " " + m.ID, h, m.IsDead, () => " at " + BattleScene.Pos(m) + ", HP " + h,
                    was => " HP " + was + " -> " + h + " (hit for " + (was - h) + ")");
            }

            // the HUD: the labels as the managers wrote them; the score once it has rolled up to
            // what was scored
            ScoreManager score = ScoreManager.m_Instance;
            if (score != null)
            {
                Label("wave label", score.m_UISectorWave);
                Label("stage banner", score.m_StageText);
                UILabel scoreText = (UILabel)typeof(ScoreManager).GetField("m_ScoreText", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(score);
                if (scoreText.text == "score : " + MSUtil.IntToCommaString((int)(score.Score + 0.1f))) Label("score", scoreText);
            }
            AliveModeTimer timer = AliveModeTimer._instance;
            if (timer != null)
            {
                Label("time added", timer.m_DeltaTime);
                Label("clock label", timer.TimerLabel);
                if (!timer.timeStop)
                {
                    int left = Mathf.CeilToInt(timer._lastTime);
                    if (clock < 0 || (left != clock && left % 5 == 0))
                    {
                        report("clock " + left + " s left (bar " + timer.m_Timer.value.ToString("0.00") + ")");
                    }
                    clock = left;
                }
            }

            TellSounds();
            Skills.Look();

            if (End == null && manager.m_isGameOver)
            {
                End = manager.MissionFail ? Lost : Won;
                report(End);
            }
        }
    }

    static Watch watch;

    /// <summary>Whether the player sees an enemy alive ahead of the hero, within range.</summary>
    static bool EnemyAhead(float range)
    {
        GameObject hero = GameObject.FindWithTag("Hero");
        foreach (GameObject go in GameObject.FindGameObjectsWithTag("Enemy"))
        {
            MSGameObject enemy = go.GetComponent<MSGameObject>();
            float d = go.transform.position.x - hero.transform.position.x;
            if (enemy != null && !enemy.IsDead && d > 0f && d < range) return true;
        }
        return false;
    }

    /// <summary>
    /// The player's part once the survival scene is loading: waits for the hero to take the
    /// stick, then plays on the HUD only, each step reported: goes right with the fire button
    /// held, stopping to shoot each enemy that shows ahead, through the phases until the survival
    /// ends. Gives Won, Lost, or null when the seconds ran out.
    /// </summary>
    public static string Play(float seconds, Action<string> report)
    {
        watch = new Watch(report);
        GMessenger<MSNPCInfo>.AddListener("AliveReleasePrisoner", watch.OnRelease);
        try
        {
            float end = Time.time + seconds;
            UIInputConnector connector = null;
            if (!BattleScene.Until(5f, () => (connector = UnityEngine.Object.FindObjectOfType<UIInputConnector>()) != null
                && connector.TargetController != null && ((MonoBehaviour)connector.TargetController).enabled, watch.Look))
            {
                report("no survival was started");
                foreach (string e in EngineLoop.LoggedErrors) report(e);
                return null;
            }
            report("the hero takes the stick and the buttons");

            // the player plays while the hero answers the stick, and lets go while it does not
            // (its entrance and its victory pose); the first enemy gets the grenade, thrown from
            // nearer, as it lands a little ahead
            bool thrown = false;
            while (watch.End == null && Time.time < end)
            {
                bool playing = ((MonoBehaviour)connector.TargetController).enabled;
                bool grenade = playing && !thrown && EnemyAhead(450f);
                BattleScene.Fire(playing && !grenade);
                BattleScene.Stick(playing && !EnemyAhead(grenade ? 340f : 450f) ? 1 : 0);
                if (grenade && EnemyAhead(340f))
                {
                    report("the player presses the grenade button");
                    BattleScene.Tap(2, "BtnSkill");
                    thrown = true;
                }
                BattleScene.Frame();
                watch.Look();
            }
            BattleScene.LetGo();
            return watch.End;
        }
        finally
        {
            GMessenger<MSNPCInfo>.RemoveListener("AliveReleasePrisoner", watch.OnRelease);
            BattleScene.LiftFingers();
        }
    }
}
