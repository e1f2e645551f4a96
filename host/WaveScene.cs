// The host's part of the Unity player for the wave mode: the wave mode's scene, built in code as
// BattleScene builds the demo battle, holding the wave manager (WaveModeManager2) with its inspector
// values and the HUD labels it writes (the wave, the wave warning, the kill counter) and the
// spawn-point marker it copies. The battle itself is the demo battle scene (BattleScene) added to
// it with the wave stage, whose spawners hold their waves: the mission start sets the first going
// (SpawnStart, since the scene has a wave manager) and each next one follows once the wave before
// it is dead. Also the player's part, played only on the battle screen (the stick and the fire
// button), and the HUD's and the battle's steps, which the host prints and the tests check.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class WaveScene
{
    public const int Level = 4;
    public const string Name = "WaveMode";

    // The wave stage (StageXmlData/*/d1-1: one sector, three spawners of one wave each).
    // TestmapLoad takes a stage name whose first part holds a "d" as it is, with no chapter mapping.
    public const string Stage = "d1-1";
    public const int MaxWave = 3;

    /// <summary>Registers the wave scene and, through BattleScene, the battle scene of the wave stage.</summary>
    public static void Build()
    {
        BattleScene.Build(Stage);
        EngineLoop.RegisterScene(Level, Name, BuildScene);
    }

    /// <summary>
    /// Loads the wave scene and adds the battle scene to it. The wave manager starts first, so it is
    /// there when the battle's mission start asks for it.
    /// </summary>
    public static void Load()
    {
        Application.LoadLevel(Level);
        Application.LoadLevelAdditive(BattleScene.Level);
    }

    static GameObject Child(GameObject parent, string path, params Type[] components)
    {
        GameObject go = parent;
        foreach (string name in path.Split('/'))
        {
            Transform t = go.transform.Find(name);
            if (t == null)
            {
                t = new GameObject(name).transform;
                t.SetParent(go.transform, false);
                t.gameObject.layer = parent.layer;
            }
            go = t.gameObject;
        }
        foreach (Type c in components) go.AddComponent(c);
        return go;
    }

    static void SetField(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }

    static T Tween<T>(GameObject go, float duration) where T : UITweener
    {
        T tween = go.AddComponent<T>();
        tween.duration = duration;
        tween.enabled = false;
        return tween;
    }

    /// <summary>The wave scene: the wave manager's HUD panel and the spawn-point marker.</summary>
    static void BuildScene()
    {
        GameObject hud = new GameObject("WaveModeManager");
        hud.SetActive(false);
        hud.layer = LayerMask.NameToLayer("UI");
        hud.AddComponent<UIPanel>();
        WaveModeManager2 wave = hud.AddComponent<WaveModeManager2>();
        wave.maxWave = MaxWave;
        SetField(wave, "firstStartWaveDelay", 1f);
        SetField(wave, "startWaveDelay", 1f);

        // the kill counter: its caption and the count, which pops (scales up) on each kill
        wave.HudEnemyCount = Child(hud, "HudEnemyCount");
        wave.labelEnemyCountDesc = Child(wave.HudEnemyCount, "Desc", typeof(UILabel)).GetComponent<UILabel>();
        wave.labelEnemyCount = Child(wave.HudEnemyCount, "Count", typeof(UILabel)).GetComponent<UILabel>();
        TweenScale pop = Tween<TweenScale>(wave.labelEnemyCount.gameObject, 0.2f);
        pop.to = new Vector3(1.3f, 1.3f, 1f);
        pop.onFinished.Add(new EventDelegate(wave.FinishScale));
        wave.labelWave = Child(hud, "Wave", typeof(UILabel)).GetComponent<UILabel>();

        // the wave warning: its label and sprite slide in from either side, then its panel fades
        GameObject warning = Child(hud, "WaveWarning", typeof(UIPanel));
        TweenAlpha fade = Tween<TweenAlpha>(warning, 0.5f);
        fade.from = 1f;
        fade.to = 0f;
        wave.labelWaveWarning = Child(warning, "Label", typeof(UILabel)).GetComponent<UILabel>();
        Tween<TweenPosition>(wave.labelWaveWarning.gameObject, 0.3f).from = new Vector3(1000f, 0f, 0f);
        wave.spriteWaveWarning = Child(warning, "Sprite", typeof(UISprite)).GetComponent<UISprite>();
        Tween<TweenPosition>(wave.spriteWaveWarning.gameObject, 0.3f).from = new Vector3(-1000f, 0f, 0f);

        // the marker shown over each spawn point of a wave about to come, in the stage's world
        GameObject marker = new GameObject("SpawnWarnings");
        GameObject sign = Child(marker, "SpawnWarning", typeof(UIPanel));
        Tween<TweenAlpha>(sign, 1f).from = 0f;
        wave.spawnWarning = sign.AddComponent<UISpawnWarning>();

        hud.SetActive(true);
    }

    // ---- the player's part: fingers on the battle screen ----

    public const string Cleared = "mission clear";
    public const string Failed = "mission failed";

    static readonly Dictionary<int, Touch> fingers = new Dictionary<int, Touch>();

    static Vector2 ScreenPoint(string widget)
    {
        Transform t = Util.FindChildDeep(GameObject.FindGameObjectWithTag("InGameUI").transform, widget);
        Vector3 p = GameObject.FindGameObjectWithTag("UICamera").GetComponent<Camera>().WorldToScreenPoint(t.position);
        return new Vector2(p.x, p.y);
    }

    /// <summary>One frame with the fingers as they are; a finger lifted leaves the screen after it.</summary>
    static void Frame()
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

    static void Up(int finger)
    {
        Touch t = fingers[finger];
        t.phase = TouchPhase.Ended;
        fingers[finger] = t;
    }

    // The stick: the finger 0 pushes it right or lets it go.
    static void Stick(bool right)
    {
        if (right == fingers.ContainsKey(0)) return;
        if (!right)
        {
            Up(0);
            Frame();
            return;
        }
        fingers[0] = new Touch { fingerId = 0, position = ScreenPoint("Joystick"), phase = TouchPhase.Began };
        Frame();
        for (int i = 0; i < 4; i++)
        {
            Touch t = fingers[0];
            t.deltaPosition = new Vector2(20f, 0f);
            t.position += t.deltaPosition;
            t.phase = TouchPhase.Moved;
            fingers[0] = t;
            Frame();
        }
    }

    // The fire button held by the finger 1, or let go.
    static void Fire(bool hold)
    {
        if (hold == fingers.ContainsKey(1)) return;
        if (hold) fingers[1] = new Touch { fingerId = 1, position = ScreenPoint("BtnFire"), phase = TouchPhase.Began };
        else Up(1);
    }

    /// <summary>
    /// What the player sees of the enemies on the stage: none (null), one within range ahead of
    /// the hero (true) or only farther off (false).
    /// </summary>
    static bool? EnemyInRange(float range)
    {
        bool? seen = null;
        MSUnitObject me = Battle.Instance.CurController;
        foreach (MSUnitObject u in Battle.Instance.GetUnits(FactionType.B, UnitType.Monster))
        {
            if (u.IsDead || !u.gameObject.activeInHierarchy) continue;
            float d = u.transform.position.x - me.transform.position.x;
            if (d > 0f && d < range) return true;
            seen = false;
        }
        return seen;
    }

    static string HeroAt()
    {
        Vector3 p = Battle.Instance.MainHero.transform.position;
        return "(" + p.x.ToString("0") + ", " + p.y.ToString("0") + ")";
    }

    // ---- the HUD's and the battle's steps ----

    /// <summary>
    /// Watches the wave HUD and the battle and reports each step: each HUD label as it changes,
    /// the hero's position and HP when they change, each enemy's coming, HP and death, the
    /// mission's clear or failure and the battle's end.
    /// </summary>
    class Watch
    {
        readonly Action<string> report;
        readonly Dictionary<UILabel, string> labels = new Dictionary<UILabel, string>();
        readonly Dictionary<MSUnitObject, int> hp = new Dictionary<MSUnitObject, int>();
        readonly HashSet<MSUnitObject> dead = new HashSet<MSUnitObject>();
        readonly List<string> news = new List<string>();
        int heroHp = -1;
        public string Mission;
        public bool Ended;

        public Watch(Action<string> report)
        {
            this.report = report;
        }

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

        void Label(string name, UILabel label)
        {
            string was;
            if (label == null || (labels.TryGetValue(label, out was) && was == label.text)) return;
            labels[label] = label.text;
            if (label.text != "") report(name + ": " + label.text);
        }

        public void Look()
        {
            WaveModeManager2 wave = WaveModeManager2._instance;
            if (wave != null)
            {
                Label("HUD caption", wave.labelEnemyCountDesc);
                Label("HUD wave warning", wave.labelWaveWarning);
                Label("HUD wave", wave.labelWave);
                Label("HUD kill counter", wave.labelEnemyCount);
            }
            HeroObject hero = Battle.Instance.MainHero;
            if (hero != null && (int)hero.GetHp() != heroHp)
            {
                heroHp = (int)hero.GetHp();
                report("hero HP " + heroHp + "/" + (int)hero.GetMaxHp());
            }
            foreach (MonsterObject m in UnityEngine.Object.FindObjectsOfType<MonsterObject>())
            {
                if (m.GetUnitInfo() == null || dead.Contains(m)) continue;
                int h = (int)m.GetHp();
                int was;
                if (!hp.TryGetValue(m, out was))
                {
                    report("enemy " + m.Name + " " + m.ID + " comes at (" + m.transform.position.x.ToString("0") + ", " + m.transform.position.y.ToString("0") + "), HP " + h);
                }
                else if (h != was)
                {
                    report("enemy " + m.Name + " " + m.ID + " HP " + was + " -> " + h);
                }
                hp[m] = h;
                if (m.IsDead)
                {
                    dead.Add(m);
                    report("enemy " + m.Name + " " + m.ID + " dies");
                }
            }
            news.ForEach(report);
            news.Clear();
        }
    }

    static Watch watch;

    /// <summary>Frames, each watched, until the condition holds or the seconds are up.</summary>
    static bool Until(float seconds, Func<bool> done)
    {
        float end = Time.time + seconds;
        while (!done())
        {
            if (Time.time >= end) return false;
            Frame();
            watch.Look();
        }
        return true;
    }

    /// <summary>
    /// The player's part once the wave scene is loading: waits for the battle, then holds the fire
    /// button and walks the hero right only while the enemies on the stage are out of range,
    /// until the mission ends (or, with stopAtWave, until the HUD shows that wave); then lets go
    /// and waits for the battle's end. Gives Cleared, Failed, the wave reached, or null when the
    /// seconds ran out.
    /// </summary>
    public static string Play(float seconds, Action<string> report, int stopAtWave = 0)
    {
        watch = new Watch(report);
        watch.Listen(true);
        try
        {
            UIInputConnector connector = null;
            if (!Until(5f, () => (connector = UnityEngine.Object.FindObjectOfType<UIInputConnector>()) != null
                && connector.TargetController != null && Battle.Instance.IsRunning))
            {
                report("no battle was started");
                foreach (string e in EngineLoop.LoggedErrors) report(e);
                return null;
            }
            report("battle started in sector " + Battle.Instance.SectorID + ", the stick and fire button drive the hero");

            string wave = stopAtWave > 0 ? string.Format("第{0}/{1}波", stopAtWave, MaxWave) : null;
            Func<bool> over = () => watch.Mission != null || (wave != null && WaveModeManager2._instance.labelWave.text == wave);
            float end = Time.time + seconds;
            Fire(true);
            while (!over() && Time.time < end)
            {
                bool walk = EnemyInRange(450f) == false;
                if (walk != fingers.ContainsKey(0)) report("hero " + (walk ? "walks right" : "stops") + " at " + HeroAt());
                Stick(walk);
                Frame();
                watch.Look();
            }
            Stick(false);
            Fire(false);
            Frame();
            if (watch.Mission == null) return over() ? wave : null;
            Until(8f, () => watch.Ended);
            return watch.Mission;
        }
        finally
        {
            watch.Listen(false);
            fingers.Clear();
            Input.SetTouches();
        }
    }
}
