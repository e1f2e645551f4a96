// The host's part of the Unity player for the defence mode: the defence scene, built in code as
// WaveScene builds the wave scene, holding the defence manager (DeffensModeManager) with its
// inspector values, the enemies-left label it writes and the pair of background pieces it
// scrolls. The battle is the wave stage's (WaveScene: the wave manager, whose mission start lets
// the stage's first wave out, and the demo battle scene of the wave stage); the defence scene is
// added last, so its manager starts once the stage's enemies stand in their sectors and counts
// them (StageLoadManager.GetEnemyCount). Also the player's part, played only on the battle
// screen (the stick and the fire button), and the label's and the battle's steps, which the host
// prints and the tests check, with BattleScene's fingers and step watch.
using System;
using UnityEngine;
using static StartScene;

public static class DefenceScene
{
    public const int Level = 6;
    public const string Name = "DefenceMode";

    // The background pieces scroll left and take turns, each jumping back to WSize past -WSize.
    const float BackgroundSpeed = -200f;
    const float BackgroundSize = 1000f;

    /// <summary>Registers the defence scene and, through WaveScene, the wave stage's scenes.</summary>
    public static void Build()
    {
        WaveScene.Build();
        EngineLoop.RegisterScene(Level, Name, BuildScene);
    }

    /// <summary>Loads the wave stage's scenes and adds the defence scene to them.</summary>
    public static void Load()
    {
        WaveScene.Load();
        Application.LoadLevelAdditive(Level);
    }

    /// <summary>The defence scene: the manager's HUD panel with its label, and the background pieces.</summary>
    static void BuildScene()
    {
        GameObject hud = new GameObject("DeffensModeManager");
        hud.SetActive(false);
        hud.layer = LayerMask.NameToLayer("UI");
        hud.AddComponent<UIPanel>();
        DeffensModeManager defence = hud.AddComponent<DeffensModeManager>();
        defence.LastEnemyLabel = Child(hud, "LastEnemy", typeof(UILabel)).GetComponent<UILabel>();
        NGUITools.SetLayer(hud, hud.layer);

        // the pair of background pieces, WSize apart
        GameObject background = new GameObject("Background");
        DeffensModeManager.MoveBackgorund pieces = new DeffensModeManager.MoveBackgorund();
        pieces.ob1 = Child(background, "Piece1");
        pieces.ob2 = Child(background, "Piece2");
        pieces.ob2.transform.position = new Vector3(BackgroundSize, 0f, 0f);
        pieces.Speed = BackgroundSpeed;
        pieces.WSize = BackgroundSize;
        defence.Background = new DeffensModeManager.MoveBackgorund[] { pieces };
        hud.SetActive(true);
    }

    // ---- the label's and the battle's steps ----

    /// <summary>
    /// Watches the defence manager and the battle and reports each step: the enemies-left label
    /// as it changes, each background piece jumping back, each enemy's coming, HP and death, the
    /// mission's clear or failure and the battle's end.
    /// </summary>
    class Watch : BattleScene.StepWatch
    {
        string left;
        float[] pieces;

        public Watch(Action<string> report) : base(report)
        {
        }

        public void Look()
        {
            DeffensModeManager defence = UnityEngine.Object.FindObjectOfType<DeffensModeManager>();
            if (defence != null && defence.LastEnemyLabel.text != left)
            {
                left = defence.LastEnemyLabel.text;
                if (left != "") report("enemies left: " + left);
            }
            if (defence != null && defence.Background[0].tras1 != null)
            {
                DeffensModeManager.MoveBackgorund b = defence.Background[0];
                float[] x = { b.tras1.position.x, b.tras2.position.x };
                for (int i = 0; pieces != null && i < 2; i++)
                {
                    if (x[i] > pieces[i]) report("background piece " + (i + 1) + " jumps back to " + x[i].ToString("0"));
                }
                pieces = x;
            }
            foreach (MonsterObject m in UnityEngine.Object.FindObjectsOfType<MonsterObject>())
            {
                if (m.GetUnitInfo() == null || dead.Contains(m)) continue;
                int h = m.GetHp();
                UnitHp(m, "enemy " + m.Name + " " + m.ID, h, m.IsDead, () => " comes at " + BattleScene.Pos(m) + ", HP " + h, was => " HP " + was + " -> " + h);
            }
            TellNews();
        }
    }

    static Watch watch;

    /// <summary>
    /// The player's part once the defence scene is loading: waits for the battle, then holds the
    /// fire button and walks the hero right only while the enemies on the stage are out of range,
    /// until the mission ends; then lets go and waits for the battle's end. Gives Cleared,
    /// Failed, or null when the seconds ran out.
    /// </summary>
    public static string Play(float seconds, Action<string> report)
    {
        watch = new Watch(report);
        watch.Listen(true);
        try
        {
            if (!BattleScene.BattleStarts(report, watch.Look)) return null;
            report("battle started in sector " + Battle.Instance.SectorID + ", the stick and fire button drive the hero");

            float end = Time.time + seconds;
            BattleScene.Fire(true);
            while (watch.Mission == null && Time.time < end)
            {
                BattleScene.Stick(WaveScene.EnemyInRange(450f) == false ? 1 : 0);
                BattleScene.Frame();
                watch.Look();
            }
            BattleScene.LetGo();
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
