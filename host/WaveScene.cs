// The host's part of the Unity player for the wave mode: the wave mode's scene, built in code as
// BattleScene builds the demo battle, holding the wave manager (WaveModeManager2) with its inspector
// values and the HUD labels it writes (the wave, the wave warning, the kill counter) and the
// spawn-point marker it copies. The battle itself is the demo battle scene (BattleScene) added to
// it with the wave stage, whose spawners hold their waves: the mission start sets the first going
// (SpawnStart, since the scene has a wave manager) and each next one follows once the wave before
// it is dead. Also the player's part, played only on the battle screen (the stick and the fire
// button), and the HUD's and the battle's steps, which the host prints and the tests check, with
// BattleScene's fingers and step watch.
using System;
using System.Collections.Generic;
using UnityEngine;
using static StartScene;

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
        BattleScene.SetField(wave, "firstStartWaveDelay", 1f);
        BattleScene.SetField(wave, "startWaveDelay", 1f);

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

        // the HUD's objects on its layer
        NGUITools.SetLayer(hud, hud.layer);
        hud.SetActive(true);
    }

    // ---- the player's part: fingers on the battle screen ----

    public const string Cleared = "mission clear";
    public const string Failed = "mission failed";

    /// <summary>
    /// What the player sees of the enemies on the stage: none (null), one within range ahead of
    /// the hero (true) or only farther off (false).
    /// </summary>
    internal static bool? EnemyInRange(float range)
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

    // ---- the HUD's and the battle's steps ----

    /// <summary>
    /// Watches the wave HUD and the battle and reports each step: each HUD label as it changes,
    /// the hero's position and HP when they change, each enemy's coming, HP and death, the
    /// mission's clear or failure and the battle's end.
    /// </summary>
    class Watch : BattleScene.StepWatch
    {
        readonly Dictionary<UILabel, string> labels = new Dictionary<UILabel, string>();
        int heroHp = -1;

        public Watch(Action<string> report) : base(report)
        {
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
            if (hero != null) HeroHit(hero.GetHp(), hero.GetMaxHp(), () => BattleScene.Who(hero.DamagedCaster), BattleScene.HpBar);
            if (hero != null && hero.GetHp() != heroHp)
            {
                heroHp = hero.GetHp();
                report("hero HP " + heroHp + "/" + hero.GetMaxHp());
            }
            foreach (MonsterObject m in UnityEngine.Object.FindObjectsOfType<MonsterObject>())
            {
                if (m.GetUnitInfo() == null || dead.Contains(m)) continue;
                int h = m.GetHp();
                UnitHp(m, "enemy " + m.Name + " " + m.ID, h, m.IsDead, () => " comes at " + BattleScene.Pos(m) + ", HP " + h, was => " HP " + was + " -> " + h);
            }
            TellSounds();
            TellNews();
        }
    }

    static Watch watch;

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
            if (!BattleScene.BattleStarts(report, watch.Look)) return null;
            report("battle started in sector " + Battle.Instance.SectorID + ", the stick and fire button drive the hero");

            string wave = stopAtWave > 0 ? string.Format("第{0}/{1}波", stopAtWave, MaxWave) : null;
            Func<bool> over = () => watch.Mission != null || (wave != null && WaveModeManager2._instance.labelWave.text == wave);
            float end = Time.time + seconds;
            BattleScene.Fire(true);
            while (!over() && Time.time < end)
            {
                bool walk = EnemyInRange(450f) == false;
                if (walk != BattleScene.fingers.ContainsKey(0)) report("hero " + (walk ? "walks right" : "stops") + " at " + BattleScene.Pos(Battle.Instance.MainHero));
                BattleScene.Stick(walk ? 1 : 0);
                BattleScene.Frame();
                watch.Look();
            }
            BattleScene.LetGo();
            if (watch.Mission == null) return over() ? wave : null;
            BattleScene.Until(8f, () => watch.Ended, watch.Look);
            return watch.Mission;
        }
        finally
        {
            watch.Listen(false);
            BattleScene.LiftFingers();
        }
    }
}
