// The host's part of the Unity player for a stage's missions: the mission-clear prefabs that
// TestmapLoad instantiates by the names a stage's data gives (MissionClear/<name>), each holding
// the MissionClearConditionManager and its condition with the condition's inspector values, and
// the UI prefabs the conditions load (the prisoner counter, the mission's clock). Also the watch of
// those two labels, whose changes the battle's steps tell.
using System;
using System.Collections.Generic;
using UnityEngine;
using static StartScene;

public static class MissionPrefabs
{
    /// <summary>
    /// The mission-clear prefabs of the other conditions (BattleScene registers KillTarget) and
    /// the UI prefabs they load.
    /// </summary>
    public static void Build()
    {
        // the mission that is cleared once as many prisoners as its targets are released within
        // its time, and fails when the time runs out first
        GameObject rescue = Resources.NewPrefab("MissionClear/RescueInTime", typeof(MissionClearConditionManager), typeof(MissionClearNPCCounter), typeof(MissionClearTimer));
        BattleScene.SetField(rescue.GetComponent<MissionClearTimer>(), "m_succeedWithinTime", true);
        // the mission that is cleared once the camera opens its sector
        Resources.NewPrefab("MissionClear/ReachSector", typeof(MissionClearConditionManager), typeof(MissionClearSectorChecker));

        // the prisoner counter: its label shows released/total
        GameObject counter = Resources.NewPrefab("UI/InGame/NPCCounter", typeof(UIPanel));
        Child(counter, "Label", typeof(UILabel));

        // the mission's clock: the label (which pops when 30 s are left) on its background
        GameObject clock = Resources.NewPrefab("UI/Misc/TimerManager", typeof(UIPanel), typeof(Timer));
        Timer timer = clock.GetComponent<Timer>();
        timer.TimerBackground = Child(clock, "Background", typeof(UISprite)).GetComponent<UISprite>();
        timer.TimerLabel = Child(clock, "Label", typeof(UILabel)).GetComponent<UILabel>();
        TweenScale pop = timer.TimerLabel.gameObject.AddComponent<TweenScale>();
        pop.to = new Vector3(1.3f, 1.3f, 1f);
        pop.enabled = false;
    }

    /// <summary>The clock's and the prisoner counter's labels, each change told.</summary>
    internal class Labels
    {
        readonly Dictionary<UILabel, string> seen = new Dictionary<UILabel, string>();

        void Label(Action<string> report, string name, UILabel label)
        {
            string was;
            if (label == null || (seen.TryGetValue(label, out was) && was == label.text)) return;
            seen[label] = label.text;
            if (!string.IsNullOrEmpty(label.text)) report(name + ": " + label.text);
        }

        public void Look(Action<string> report)
        {
            if (Timer._instance != null) Label(report, "clock", Timer._instance.TimerLabel);
            GameObject counter = GameObject.Find("NPCCounter(Clone)");
            if (counter != null) Label(report, "prisoners rescued", counter.GetComponentInChildren<UILabel>());
        }
    }
}
