// The host's part of the Unity player for a battle: the demo battle scene that GameDemo is made
// for (scene 2), built in code as StartScene builds the start, and what the stage loader
// (TestmapLoad) loads by name besides the units: the dummies a stage is built from and the
// mission-clear objects. The units, weapons, bullets and effects are the factory's prefabs
// (BattlePrefabs). Also the player's part, played only on the battle screen (a finger on the
// stick, the buttons pressed as a touch would), and the battle's steps, which the host prints and
// the tests check. The other modes' scenes (WaveScene, SurvivalScene, PvpScene) are built and
// played with the helpers here too: the prefabs, the scene's parts, the screen, the fingers and
// the step watch.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using static StartScene;

public static class BattleScene
{
    public const int Level = 2;
    public const string Name = "GameDemo";

    // The demo team of the scene's GameDemo: the hero's card and one slug with its skill
    public const int HeroConfigId = 101;
    public const int SlugConfigId = 1001;

    // The battle screen (each mode's screen) stands far off the stage, where only its UI camera sees it.
    static readonly Vector3 UIOrigin = new Vector3(100000f, 0f, 0f);

    /// <summary>Whether the stage data holds the stage (its map in StageXmlData/StageInfo).</summary>
    public static bool HasStage(string stage)
    {
        return Resources.Load("StageXmlData/StageInfo/" + stage) != null;
    }

    /// <summary>
    /// Registers scene 2 for the stage, the prefabs the stage loads by name and the project's
    /// layer collisions.
    /// </summary>
    public static void Build(string stage)
    {
        BuildPrefabs();
        BossPrefabs.Build();
        BuildDummies();
        EngineLoop.RegisterScene(Level, Name, () => BuildScene(stage));
    }

    /// <summary>The project's layer collisions and the battle's prefabs (BattlePrefabs, SoundPrefabs), for each mode.</summary>
    internal static void BuildPrefabs()
    {
        // the project's layer collision matrix: the battle's units pass through each other
        string[] units = { "Player", "Slug", "Enemy" };
        foreach (string a in units)
        {
            foreach (string b in units) Physics.IgnoreLayerCollision(LayerMask.NameToLayer(a), LayerMask.NameToLayer(b));
        }
        BattlePrefabs.Build();
        SoundPrefabs.Build();
    }

    internal static void SetField(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }

    /// <summary>
    /// What TestmapLoad builds a stage from: the ground and floor boxes, a sector with its camera
    /// bounds, doors and entry triggers, and the spawner and trigger objects with their boxes.
    /// </summary>
    static void BuildDummies()
    {
        Resources.NewPrefab("Dummy/Ground", typeof(BoxCollider));
        Resources.NewPrefab("Dummy/Floor", typeof(BoxCollider));

        GameObject sectorGo = Resources.NewPrefab("Dummy/Sector", typeof(Sector));
        Sector sector = sectorGo.GetComponent<Sector>();
        sector.CamL = Child(sectorGo, "CamL");
        sector.CamR = Child(sectorGo, "CamR");
        sector.CamU = Child(sectorGo, "CamU");
        sector.CamD = Child(sectorGo, "CamD");
        // the doors: the left one shuts behind the hero coming in, the right one opens once the
        // sector is cleared (the middle one then shows the way on)
        sector.playerL = Door(sectorGo, "playerL");
        sector.PlayerM = Child(sectorGo, "PlayerM");
        sector.playerR = Door(sectorGo, "playerR");
        sector.playerL.SetActive(false);
        sector.PlayerM.SetActive(false);
        // entering from the left closes the door behind the hero
        sector.TriggerL = Child(sectorGo, "TriggerL", typeof(BoxCollider), typeof(TriggerSendMessage));
        sector.TriggerL.GetComponent<BoxCollider>().isTrigger = true;
        sector.TriggerL.GetComponent<BoxCollider>().size = new Vector3(20f, 400f, 200f);
        sector.TriggerL.GetComponent<TriggerSendMessage>().Ob = sectorGo;
        sector.TriggerR = Child(sectorGo, "TriggerR");

        // a spawner's box lets its wave out when the hero or a slug walks in
        GameObject spawner = Resources.NewPrefab("Dummy/SpawnType", typeof(SpawnType));
        GameObject box = Child(spawner, "TriggerBox", typeof(BoxCollider), typeof(TriggerTypeBox));
        box.GetComponent<BoxCollider>().isTrigger = true;
        box.GetComponent<BoxCollider>().size = new Vector3(20f, 400f, 200f);
        box.GetComponent<TriggerTypeBox>().Ob = spawner;
        spawner.GetComponent<SpawnType>().TriggerBox = box;
        GameObject trigger = Resources.NewPrefab("Dummy/TriggerType", typeof(TriggerType));
        trigger.GetComponent<TriggerType>().TriggerBox = Child(trigger, "TriggerBox");

        // the mission that is cleared once its targets are dead
        GameObject kill = Resources.NewPrefab("MissionClear/KillTarget", typeof(MissionClearConditionManager), typeof(MissionClearDeadOrAliveChecker));
        SetField(kill.GetComponent<MissionClearDeadOrAliveChecker>(), "m_succeedOnDead", true);
        MissionPrefabs.Build();
    }

    static GameObject Door(GameObject sector, string name)
    {
        GameObject door = Child(sector, name, typeof(BoxCollider));
        door.layer = LayerMask.NameToLayer("SectorBlock");
        door.GetComponent<BoxCollider>().size = new Vector3(20f, 2000f, 200f);
        return door;
    }

    /// <summary>The battle scene: what the demo battle's scene file holds.</summary>
    static void BuildScene(string stage)
    {
        // GameDemo's inspector values: the stage, the hero's card, one slug and one skill
        GameObject demoGo = new GameObject("GameDemo");
        demoGo.SetActive(false);
        GameDemo demo = demoGo.AddComponent<GameDemo>();
        demo.StageIndex = stage;
        demo.HeroConfigId = HeroConfigId;
        demo.HeroHp = 1000;
        demo.HeroDamage = 100;
        demo.HeroDefence = 10;
        demo.HeroCrit = 0;
        demo.HeroCritRate = 0;
        demo.demoSlugData = new DemoSlugData[] { new DemoSlugData { SlugConfigId = SlugConfigId, SlugHp = 2000, SlugDamage = 150, SlugDefence = 20 } };
        demo.demoSkillData = new MSSkillInfo[] { new MSSkillInfo { SkillIndex = 2, Name = "DemoGrenade", AttackType = 3, MaxLevel = 1, MinDamage = 120, MaxDamage = 120, CoolTime = 2f } };
        demoGo.SetActive(true);

        // the camera rig
        CameraController cam = BuildCameraRig<CameraController>();
        cam.smoothTime = 0.1f;
        cam.sectorNumber = 1;
        cam.gameObject.SetActive(true);

        BuildPools();
        BuildManagers();
        BossPrefabs.BuildEffectManager();
        new GameObject("TestmapLoad").AddComponent<TestmapLoad>();
        BuildBattleScreen();

        // the stage loader's Lua object
        BuildLuaObject("LuaGamePlay", "GamePlay");
    }

    /// <summary>
    /// A camera rig, still switched off: the controller T on the rig, the main camera with its
    /// shake under it. The caller sets the controller up and switches the rig on.
    /// </summary>
    internal static T BuildCameraRig<T>() where T : CameraController
    {
        GameObject rig = new GameObject("CameraRig");
        rig.SetActive(false);
        GameObject mainCam = Child(rig, "MainCamera", typeof(Camera), typeof(CameraShake));
        mainCam.tag = "MainCamera";
        T cam = rig.AddComponent<T>();
        cam.MainCam = mainCam;
        return cam;
    }

    /// <summary>The pools the factory spawns into and SpawnManager despawns into.</summary>
    internal static void BuildPools()
    {
        foreach (string pool in new[] { "MSGameObject", "MSWeapon", "MSSkill", "MSBullet", "MSEffect" })
        {
            GameObject go = new GameObject(pool);
            go.SetActive(false);
            go.AddComponent<PathologicalGames.SpawnPool>().poolName = pool;
            go.SetActive(true);
        }
    }

    /// <summary>The sound's (with SoundStart), the ignored objects' and the mission's managers.</summary>
    internal static void BuildManagers()
    {
        GameObject sound = new GameObject("SoundManager");
        sound.AddComponent<SoundManager>();
        sound.AddComponent<SoundController>();
        new GameObject("SoundStart").AddComponent<SoundStart>();
        new GameObject("IgnoreGameObjectManager").AddComponent<IgnoreGameObjectManger>();
        new GameObject("MissionManager").AddComponent<MissionManager>();
    }

    /// <summary>A scene's Lua object: a LuaGameObject of the bundle's class className.</summary>
    internal static void BuildLuaObject(string name, string className)
    {
        GameObject lua = new GameObject(name);
        lua.SetActive(false);
        lua.AddComponent<LuaGameObject>().LuaObjectName = className;
        lua.SetActive(true);
    }

    /// <summary>
    /// The battle screen under its UI camera: the stick sending its moves to the input connector,
    /// the jump, fire, slug and skill buttons, the skill slots and the hero's HP bar, each widget
    /// with the collider a touch hits.
    /// </summary>
    static void BuildBattleScreen()
    {
        GameObject battle = BuildControls(BuildScreenRoot());
        Widget(battle, "BtnSkill", 360f, -100f, 100f).AddComponent<UIButton>();
        Widget(battle, "BtnSlug", -560f, 260f, 100f).AddComponent<UIButton>();
        Child(battle, "HeroHP", typeof(UISlider)).GetComponent<UISlider>().value = 1f;
        for (int i = 0; i < 3; i++) SkillSlot(battle, i);
    }

    /// <summary>
    /// A skill slot (SkillButtonNew), hidden until it is given a skill (a slug's, slots 0-2 of its
    /// row's list): its cool-down fill and count, the icon, and the effects of a cool-down's end
    /// and of a shot kept for later.
    /// </summary>
    static void SkillSlot(GameObject battle, int index)
    {
        GameObject go = Widget(battle, "SkillSlot" + index, 200f + 120f * index, 60f, 90f);
        go.SetActive(false);
        SkillButtonNew slot = go.AddComponent<SkillButtonNew>();
        SetField(slot, "_progressSprite", Child(go, "Progress", typeof(UISprite)).GetComponent<UISprite>());
        SetField(slot, "_globalProgressSprite", Child(go, "GlobalProgress", typeof(UISprite)).GetComponent<UISprite>());
        SetField(slot, "_iconTexture", Child(go, "Icon", typeof(UITexture)).GetComponent<UITexture>());
        SetField(slot, "_coolTimeLabel", Child(go, "CoolTime", typeof(UILabel)).GetComponent<UILabel>());
        foreach (string effect in new[] { "EndCooltimeEffect", "ReserveFire" })
        {
            GameObject e = Child(go, effect);
            e.SetActive(false);
            SetField(slot, "_" + char.ToLower(effect[0]) + effect.Substring(1), e);
        }
    }

    /// <summary>A screen's root (tagged InGameUI) far off the stage, with its UI camera.</summary>
    internal static GameObject BuildScreenRoot()
    {
        GameObject root = new GameObject("UIRoot");
        root.tag = "InGameUI";
        root.layer = LayerMask.NameToLayer("UI");
        root.transform.position = UIOrigin;
        root.AddComponent<UIRoot>();
        root.AddComponent<UIPanel>();

        GameObject camGo = Child(root, "Camera", typeof(Camera));
        camGo.tag = "UICamera";
        // as NGUI sets up its camera: orthographic over the root's scaled units
        Camera uiCamera = camGo.GetComponent<Camera>();
        uiCamera.orthographic = true;
        uiCamera.orthographicSize = 1f;
        uiCamera.cullingMask = 1 << LayerMask.NameToLayer("UI");
        uiCamera.depth = 1f;
        camGo.AddComponent<UICamera>();
        return root;
    }

    /// <summary>
    /// The controls under the screen root's UIBattle: the input connector, the stick sending its
    /// moves to it, the fire and jump buttons, and the UI camera's clip planes about the widgets
    /// its touches hit. Gives UIBattle.
    /// </summary>
    internal static GameObject BuildControls(GameObject root)
    {
        Camera uiCamera = root.transform.Find("Camera").GetComponent<Camera>();
        uiCamera.nearClipPlane = -10f;
        uiCamera.farClipPlane = 10f;

        GameObject battle = Child(root, "UIBattle");
        GameObject connectorGo = Child(battle, "UIInputConnector");
        connectorGo.SetActive(false);
        UIInputConnector connector = connectorGo.AddComponent<UIInputConnector>();
        SetField(connector, "m_uiCamera", uiCamera);
        connector.m_sticks = new GameObject[0];
        connectorGo.SetActive(true);

        GameObject stickGo = Widget(battle, "JoystickBase/Joystick", -480f, -220f, 120f);
        UIJoystick stick = stickGo.AddComponent<UIJoystick>();
        stick.OnLeftMessage = "OnMoveLeft";
        stick.OnRightMessage = "OnMoveRight";
        stick.OnActionMessage = "OnActionChange";
        stick.OnStopMessage = "OnMoveStop";
        stick.OnMoveLeftUpMessage = "OnMoveLeftUp";
        stick.OnMoveRightUpMessage = "OnMoveRightUp";
        stick.OnMoveLeftDownMessage = "OnMoveLeftDown";
        stick.OnMoveRightDownMessage = "OnMoveRightDown";
        stick.OnMoveUpMessage = "OnMoveUp";
        stick.OnMoveDownMessage = "OnMoveDown";

        Widget(battle, "BtnFire", 480f, -220f, 100f).AddComponent<UIButton>();
        Widget(battle, "BtnJump", 560f, -100f, 100f).AddComponent<UIButton>();
        return battle;
    }

    /// <summary>A widget at (x, y) on the screen, with the collider a touch hits.</summary>
    internal static GameObject Widget(GameObject parent, string path, float x, float y, float size)
    {
        GameObject go = Child(parent, path, typeof(UISprite), typeof(BoxCollider));
        go.layer = LayerMask.NameToLayer("UI");
        go.transform.localPosition = new Vector3(x, y, 0f);
        go.GetComponent<BoxCollider>().size = new Vector3(size, size, 10f);
        return go;
    }

    // ---- the player's part: fingers on the battle screen (each mode's screen) ----

    public const string Cleared = "mission clear";
    public const string Failed = "mission failed";
    public const string HeroDied = "the hero died";

    internal static readonly Dictionary<int, Touch> fingers = new Dictionary<int, Touch>();

    static Vector2 ScreenPoint(string widget)
    {
        Transform t = Util.FindChildDeep(GameObject.FindGameObjectWithTag("InGameUI").transform, widget);
        Vector3 p = GameObject.FindGameObjectWithTag("UICamera").GetComponent<Camera>().WorldToScreenPoint(t.position);
        return new Vector2(p.x, p.y);
    }

    /// <summary>A finger touches the widget.</summary>
    static void Down(int finger, string widget)
    {
        fingers[finger] = new Touch { fingerId = finger, position = ScreenPoint(widget), phase = TouchPhase.Began };
    }

    /// <summary>A finger on the screen slides by delta pixels.</summary>
    static void Slide(int finger, Vector2 delta)
    {
        Touch t = fingers[finger];
        t.position += delta;
        t.deltaPosition = delta;
        t.phase = TouchPhase.Moved;
        fingers[finger] = t;
    }

    static void Up(int finger)
    {
        Touch t = fingers[finger];
        t.phase = TouchPhase.Ended;
        fingers[finger] = t;
    }

    /// <summary>One frame with the fingers as they are; a finger lifted leaves the screen after it.</summary>
    internal static void Frame()
    {
        Input.SetTouches(new List<Touch>(fingers.Values).ToArray());
        EngineLoop.Step();
        foreach (int id in new List<int>(fingers.Keys))
        {
            Touch t = fingers[id];
            if (t.phase == TouchPhase.Ended) fingers.Remove(id);
            else
            {
                t.phase = TouchPhase.Stationary;
                t.deltaPosition = Vector2.zero;
                fingers[id] = t;
            }
        }
        Input.SetTouches();
    }

    internal static void Tap(int finger, string widget)
    {
        Down(finger, widget);
        Frame();
        Up(finger);
        Frame();
    }

    // ---- the battle's steps ----

    /// <summary>A position as the steps tell it.</summary>
    internal static string Pos(Component c)
    {
        Vector3 p = c.transform.position;
        return "(" + p.x.ToString("0") + ", " + p.y.ToString("0") + ")";
    }

    /// <summary>
    /// What each mode's watch of its steps tells alike: the hero's line, each unit's coming, HP
    /// and death, and the mission's clear or failure and the battle's end.
    /// </summary>
    internal class StepWatch
    {
        protected readonly Action<string> report;
        protected readonly Dictionary<Component, int> hp = new Dictionary<Component, int>();
        protected readonly HashSet<Component> dead = new HashSet<Component>();
        float nextHeroLine;
        int heroHp = -1;
        string heroLine;
        public string Mission;
        public bool Ended;

        public StepWatch(Action<string> report)
        {
            this.report = report;
        }

        // The mission's news comes in the middle of a frame; it is told after what led to it.
        readonly List<string> news = new List<string>();

        void OnClear() { Mission = Cleared; news.Add("mission clear"); }
        void OnFailed() { Mission = Failed; news.Add("mission failed"); }
        void OnEnd(UIPopupMissionAlarm.State state) { Ended = true; news.Add("battle ends: " + state); }

        public void Listen(bool on)
        {
            if (on)
            {
                GMessenger.AddListener("MissionClear", OnClear);
                GMessenger.AddListener("MissionFailed", OnFailed);
                GMessenger<UIPopupMissionAlarm.State>.AddListener("EndGame", OnEnd);
            }
            else
            {
                GMessenger.RemoveListener("MissionClear", OnClear);
                GMessenger.RemoveListener("MissionFailed", OnFailed);
                GMessenger<UIPopupMissionAlarm.State>.RemoveListener("EndGame", OnEnd);
            }
        }

        protected void TellNews()
        {
            news.ForEach(report);
            news.Clear();
        }

        // The sounds played since the last look (MasterAudio's record).
        int sounds = MasterAudio.SoundsPlayed.Count;

        protected void TellSounds()
        {
            for (; sounds < MasterAudio.SoundsPlayed.Count; sounds++) report("sound: " + MasterAudio.SoundsPlayed[sounds]);
        }

        // The hero's line, told when its HP changes, or a second after the last while it changes otherwise.
        protected void Hero(int h, string line)
        {
            if (h != heroHp || (Time.time >= nextHeroLine && line != heroLine))
            {
                report(line);
                nextHeroLine = Time.time + 1f;
                heroHp = h;
                heroLine = line;
            }
        }

        int hitHp = -1, hitMaxHp = -1;

        // A hit on the hero: its HP h (of max) fallen since the last look, told with who dealt it
        // (by) and what more gives (the HP bar); a heal, its HP risen. A new max (the hero's card
        // taken) is neither.
        protected void HeroHit(int h, int max, Func<string> by, Func<string> more)
        {
            if (max == hitMaxHp && h < hitHp) report("hero hit by " + by() + " for " + (hitHp - h) + ": HP " + hitHp + " -> " + h + more());
            if (max == hitMaxHp && h > hitHp && hitHp > 0) report("hero healed by " + (h - hitHp) + ": HP " + hitHp + " -> " + h + more());
            hitHp = h;
            hitMaxHp = max;
        }

        // A unit's coming (who, then what first gives), each change of its HP h (who, then what
        // change gives of the HP before) and its death, once.
        protected void UnitHp(Component u, string who, int h, bool isDead, Func<string> first, Func<int, string> change)
        {
            int was;
            if (!hp.TryGetValue(u, out was))
            {
                report(who + first());
            }
            else if (h != was)
            {
                report(who + change(was));
            }
            hp[u] = h;
            if (isDead)
            {
                dead.Add(u);
                report(who + " dies");
            }
        }
    }

    /// <summary>
    /// Watches the battle and reports each step: the hero's position and HP (each second and when
    /// hit), each hit on the hero and its death, each enemy's HP, move and death, the prisoner
    /// freed, each drop and its pick-up, the mission's clear or failure and the battle's end.
    /// </summary>
    class Watch : StepWatch
    {
        readonly HashSet<NPCObject> prisoners = new HashSet<NPCObject>();
        readonly HashSet<NPCObject> freed = new HashSet<NPCObject>();
        readonly HashSet<NPCObject> rescued = new HashSet<NPCObject>();
        readonly HashSet<NPCObject> escaped = new HashSet<NPCObject>();
        int mainSkill;
        readonly HashSet<ItemObject> seenDrops = new HashSet<ItemObject>();
        readonly Dictionary<ItemObject, string> drops = new Dictionary<ItemObject, string>();
        readonly MissionPrefabs.Labels missionLabels = new MissionPrefabs.Labels();
        readonly Dictionary<MonsterObject, float> moving = new Dictionary<MonsterObject, float>();
        readonly HashSet<HeroObject> heroDead = new HashSet<HeroObject>();
        readonly BossPrefabs.Watch bosses;

        public Watch(Action<string> report) : base(report)
        {
            bosses = new BossPrefabs.Watch(report);
        }

        public void Look()
        {
            HeroObject hero = Battle.Instance.MainHero;
            if (hero != null)
            {
                int h = hero.GetHp();
                MSUnitObject at = Battle.Instance.CurController ?? hero;
                HeroHit(h, hero.GetMaxHp(), () => Who(hero.DamagedCaster), HpBar);
                Hero(h, "hero at " + Pos(at) + (at != hero ? " in the slug" : "") + ", HP " + h + "/" + hero.GetMaxHp());
                // the hero's shots: its main skill and what it takes off
                Skill skill = hero.GetMainSkill();
                if (skill != null && skill.ID != mainSkill)
                {
                    if (mainSkill != 0) report("hero's main skill " + mainSkill + " -> " + skill.ID + " (" + skill.Res.Name + ", " + skill.Res.SkillActions + ")");
                    mainSkill = skill.ID;
                }
                // its death, once its tree's Die plays the clip
                if (hero.IsDead && hero.StateID == StateID.Die && heroDead.Add(hero)) report("hero dies: plays " + hero.MainModel.AnimationName);
            }
            foreach (MonsterObject m in UnityEngine.Object.FindObjectsOfType<MonsterObject>())
            {
                if (m.GetUnitInfo() == null) continue;
                // a unit revived (a boss's helper its spawner brings back) comes in again
                if (dead.Contains(m))
                {
                    if (m.IsDead) continue;
                    dead.Remove(m);
                    hp.Remove(m);
                }
                int h = m.GetHp();
                float from;
                if (!moving.TryGetValue(m, out from))
                {
                    if (m.Motion.IsMoving()) moving[m] = m.transform.position.x;
                }
                else if (!m.Motion.IsMoving() && moving.Remove(m) && Mathf.Abs(m.transform.position.x - from) >= 1f)
                {
                    report("enemy " + m.Name + " " + m.ID + " moves up to " + Pos(m));
                }
                UnitHp(m, "enemy " + m.Name + " " + m.ID, h, m.IsDead, () => " at " + Pos(m) + " in sector " + m.SectorID + ", HP " + h,
                    was => " HP " + was + " -> " + h + " (hit for " + (was - h) + ")");
            }
            foreach (NPCObject npc in UnityEngine.Object.FindObjectsOfType<NPCObject>())
            {
                if (npc.GetUnitInfo() != null && prisoners.Add(npc))
                {
                    report("prisoner " + npc.Name + " at " + Pos(npc) + " in sector " + npc.SectorID);
                }
                if ((npc.Releasing || npc.HasReleased) && freed.Add(npc))
                {
                    report("prisoner " + npc.Name + " at " + Pos(npc) + " is freed");
                }
                if (npc.HasReleased && rescued.Add(npc))
                {
                    report("prisoner " + npc.Name + " at " + Pos(npc) + " is rescued");
                }
            }
            // a rescued prisoner runs off
            foreach (NPCObject npc in rescued)
            {
                if (npc.MainModel.AnimationName == "Escape" && escaped.Add(npc))
                {
                    report("prisoner " + npc.Name + " escapes from " + Pos(npc));
                }
            }
            foreach (ItemObject item in UnityEngine.Object.FindObjectsOfType<ItemObject>())
            {
                if (item.ItemInfo != null && seenDrops.Add(item))
                {
                    drops[item] = item.ItemInfo.Name;
                    report("drop " + item.ItemInfo.Name + " at " + Pos(item));
                }
            }
            // a drop is picked up once the game gives it to the one who touched it
            foreach (ItemObject item in new List<ItemObject>(drops.Keys))
            {
                if (item.HitObject != null)
                {
                    report((item.HitObject == Battle.Instance.MainHero ? "hero" : item.HitObject.Name) + " picks up " + drops[item]);
                    drops.Remove(item);
                }
            }
            TellSounds();
            missionLabels.Look(report);
            bosses.Look();
            TellNews();
        }
    }

    /// <summary>Who dealt a hit, as the steps tell it: the enemy and where it stands.</summary>
    internal static string Who(MSUnitObject caster)
    {
        return caster == null ? "nobody" : "enemy " + caster.Name + " " + caster.ID + " at " + Pos(caster);
    }

    /// <summary>The battle screen's HP bar of the hero, as the steps tell it; nothing once the screen is gone.</summary>
    internal static string HpBar()
    {
        GameObject screen = GameObject.FindGameObjectWithTag("InGameUI");
        return screen == null ? "" : ", HP bar " + Util.FindChildDeep(screen.transform, "HeroHP").GetComponent<UISlider>().value.ToString("0.00");
    }

    static Watch watch;

    /// <summary>Frames, each watched by look, until the condition holds or the seconds are up.</summary>
    internal static bool Until(float seconds, Func<bool> done, Action look)
    {
        float end = Time.time + seconds;
        while (!done())
        {
            if (Time.time >= end) return false;
            Frame();
            look();
        }
        return true;
    }

    // The stick: the finger 0 pushes it to one side (1 right, -1 left) or lets it go (0).
    static int stick;

    internal static void Stick(int side)
    {
        if (side == stick) return;
        if (stick != 0)
        {
            Up(0);
            Frame();
        }
        stick = side;
        if (side == 0) return;
        Down(0, "Joystick");
        Frame();
        for (int i = 0; i < 4; i++)
        {
            Slide(0, new Vector2(20f * side, 0f));
            Frame();
        }
    }

    // The fire button held by the finger 1, or let go.
    internal static void Fire(bool hold)
    {
        if (hold == fingers.ContainsKey(1)) return;
        if (hold) Down(1, "BtnFire");
        else Up(1);
    }

    /// <summary>The stick and the fire button let go, for a frame.</summary>
    internal static void LetGo()
    {
        Stick(0);
        Fire(false);
        Frame();
    }

    /// <summary>The fingers off the screen, as a play leaves it.</summary>
    internal static void LiftFingers()
    {
        fingers.Clear();
        stick = 0;
        Input.SetTouches();
    }

    /// <summary>
    /// Frames, each watched by look, until the battle runs with the battle screen's input connector
    /// driving a unit; false, told with the errors logged, when that has not come in 5 s.
    /// </summary>
    internal static bool BattleStarts(Action<string> report, Action look)
    {
        UIInputConnector connector = null;
        if (!Until(5f, () => (connector = UnityEngine.Object.FindObjectOfType<UIInputConnector>()) != null
            && connector.TargetController != null && Battle.Instance.IsRunning, look))
        {
            report("no battle was started");
            foreach (string e in EngineLoop.LoggedErrors) report(e);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Whether the player sees a target ahead of the unit it drives, within range: an enemy of
    /// the battle alive, or a prisoner still tied up.
    /// </summary>
    static bool TargetAhead(float range)
    {
        MSUnitObject me = Battle.Instance.CurController;
        foreach (MSUnitObject u in Battle.Instance.GetUnits(FactionType.B, UnitType.Monster))
        {
            float d = u.transform.position.x - me.transform.position.x;
            if (!u.IsDead && u.gameObject.activeInHierarchy && d > 0f && d < range) return true;
        }
        foreach (NPCObject npc in UnityEngine.Object.FindObjectsOfType<NPCObject>())
        {
            float d = npc.transform.position.x - me.transform.position.x;
            if (npc.NeedRelease && !npc.Releasing && !npc.HasReleased && d > 0f && d < range) return true;
        }
        return false;
    }

    /// <summary>The nearest enemy alive behind the unit the player drives, within range; null when none.</summary>
    static MSUnitObject EnemyBehind(float range)
    {
        MSUnitObject me = Battle.Instance.CurController;
        MSUnitObject nearest = null;
        foreach (MSUnitObject u in Battle.Instance.GetUnits(FactionType.B, UnitType.Monster))
        {
            float d = me.transform.position.x - u.transform.position.x;
            if (!u.IsDead && u.gameObject.activeInHierarchy && d > 0f && d < range
                && (nearest == null || u.transform.position.x > nearest.transform.position.x)) nearest = u;
        }
        return nearest;
    }

    /// <summary>
    /// The slug's part: it drives right until a target shows ahead and fires its gun at it, the
    /// fire button held, until none is left; then a skill slot of the battle screen is pressed,
    /// and the slot's cool-down is waited out.
    /// </summary>
    static void SlugFight(Action<string> report)
    {
        SlugObject slug = Battle.Instance.CurSlug;
        Stick(1);
        Until(3f, () => TargetAhead(450f), watch.Look);
        Stick(0);
        Fire(true);
        if (Until(2f, () => slug.FiredBulletCount > 0, watch.Look)) report("slug fires its gun " + slug.Res.WeaponSkeleton);
        Until(5f, () => !TargetAhead(450f), watch.Look);
        Fire(false);
        Until(1f, () => slug.CastingSkill == null, watch.Look);
        report("slug's gun fired " + slug.FiredBulletCount + " shots");

        const string slotName = "SkillSlot1";
        SkillButtonNew slot = Util.FindChildDeep(GameObject.FindGameObjectWithTag("InGameUI").transform, slotName).GetComponent<SkillButtonNew>();
        if (slot.Skill == null || !slot.gameObject.activeInHierarchy)
        {
            report("skill slot 1 is empty");
            return;
        }
        Tap(2, slotName);
        UILabel count = slot.transform.Find("CoolTime").GetComponent<UILabel>();
        if (Until(1f, () => count.enabled, watch.Look))
        {
            report("skill slot 1 pressed: the slug casts " + slot.Skill.Res.Name + " (cool-down " + slot.Skill.CoolTime / 1000f + " s), the slot counts " + count.text);
        }
        if (Until(slot.Skill.GetCDLeftTime() + 1f, () => slot.transform.Find("EndCooltimeEffect").gameObject.activeSelf, watch.Look))
        {
            report("skill slot 1 ready again");
        }
    }

    /// <summary>
    /// The hero's turn at an enemy that came behind it: with the fire button held, once its gun
    /// shoots (not its knife at a prisoner beside it), the stick pushed left a moment turns it
    /// left, the fire held until that enemy dies, and the stick turns it back right.
    /// </summary>
    static void TurnLeftAndShoot(Action<string> report)
    {
        MSUnitObject enemy = null;
        if (!Until(2f, () => (enemy = EnemyBehind(600f)) != null, watch.Look)) return;
        HeroObject hero = Battle.Instance.MainHero;
        Fire(true);
        Until(1f, () => hero.CastingSkill == hero.GetMainSkill(), watch.Look);
        Stick(-1);
        Stick(0);
        report("hero turns left at enemy " + enemy.Name + " " + enemy.ID + ", aim " + hero.SkillDirection.eulerAngles.z.ToString("0") + " deg");
        Until(5f, () => enemy.IsDead, watch.Look);
        Fire(false);
        Until(1f, () => hero.CastingSkill == null, watch.Look);
        Stick(1);
        Stick(0);
    }

    /// <summary>
    /// The player's part once the battle scene is loading: waits for the battle, then plays on the
    /// battle screen only, each step reported: the hero boards the slug beside it, which shoots the
    /// enemy that shows ahead and casts the skill of a slot, drives on a little and is left; the
    /// hero turns left at an enemy behind it and shoots it, jumps, then goes right with the fire
    /// button held, stopping to shoot
    /// each enemy or prisoner that shows ahead, and turning at one that got behind it, until the
    /// mission ends; then lets go and waits for
    /// the battle's end. Gives Cleared, Failed, HeroDied when the hero died and nothing ended the
    /// mission, or null when the seconds ran out.
    /// </summary>
    public static string Play(float seconds, Action<string> report)
    {
        watch = new Watch(report);
        watch.Listen(true);
        try
        {
            float end = Time.time + seconds;
            if (!BattleStarts(report, watch.Look)) return null;
            report("battle started in sector " + Battle.Instance.SectorID + ", the stick and buttons drive the hero");

            Tap(2, "BtnSlug");
            if (Until(5f, () => Battle.Instance.CurSlug != null, watch.Look))
            {
                report("hero boards the slug");
                SlugFight(report);
                Stick(1);
                Until(2f, () => Battle.Instance.CurSlug.transform.position.x >= 340f, watch.Look);
                Stick(0);
                Tap(2, "BtnSlug");
                if (Until(5f, () => Battle.Instance.CurSlug == null && Battle.Instance.CurController == Battle.Instance.MainHero, watch.Look))
                {
                    report("hero leaves the slug");
                }
            }
            TurnLeftAndShoot(report);
            Tap(2, "BtnJump");
            if (Until(1f, () => Battle.Instance.MainHero.Motion.IsJumping, watch.Look)) report("hero jumps");

            Fire(true);
            while (watch.Mission == null && !Battle.Instance.MainHero.IsDead && Time.time < end)
            {
                // an enemy that got behind the hero (a boss's charge past it) with none ahead
                if (!TargetAhead(450f) && EnemyBehind(600f) != null)
                {
                    TurnLeftAndShoot(report);
                    Fire(true);
                }
                Stick(TargetAhead(450f) ? 0 : 1);
                Frame();
                watch.Look();
            }

            LetGo();
            Until(8f, () => watch.Ended, watch.Look);
            return watch.Mission ?? (Battle.Instance.MainHero.IsDead ? HeroDied : null);
        }
        finally
        {
            watch.Listen(false);
            LiftFingers();
        }
    }
}
