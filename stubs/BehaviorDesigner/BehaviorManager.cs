// Stand-in for the BehaviorDesigner runtime: the manager that ticks every enabled tree from the engine's
// frame loop, each frame (EveryFrame), every UpdateIntervalSeconds (SpecifySeconds) or only when Tick()
// is called (Manual). Behavior.CreateBehaviorManager makes one on first use.
using System.Collections.Generic;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    public class BehaviorManager : MonoBehaviour
    {
        public enum ExecutionsPerTickType
        {
            NoDuplicates,
            Count,
        }

        public static BehaviorManager instance;

        private UpdateIntervalType updateInterval = UpdateIntervalType.EveryFrame;
        private float updateIntervalSeconds;
        private ExecutionsPerTickType executionsPerTick = ExecutionsPerTickType.NoDuplicates;
        private float lastTickTime = float.NegativeInfinity;
        private readonly List<Behavior> behaviorTrees = new List<Behavior>();

        public UpdateIntervalType UpdateInterval
        {
            get { return updateInterval; }
            set { updateInterval = value; }
        }

        public float UpdateIntervalSeconds
        {
            get { return updateIntervalSeconds; }
            set { updateIntervalSeconds = value; }
        }

        // Each task runs at most once per tick here, whichever type is set.
        public ExecutionsPerTickType ExecutionsPerTick
        {
            get { return executionsPerTick; }
            set { executionsPerTick = value; }
        }

        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        private void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
        }

        internal void AddBehavior(Behavior behavior)
        {
            if (!behaviorTrees.Contains(behavior))
            {
                behaviorTrees.Add(behavior);
            }
        }

        internal void RemoveBehavior(Behavior behavior)
        {
            behaviorTrees.Remove(behavior);
        }

        private void Update()
        {
            if (updateInterval == UpdateIntervalType.EveryFrame)
            {
                Tick();
            }
            else if (updateInterval == UpdateIntervalType.SpecifySeconds && Time.time - lastTickTime >= updateIntervalSeconds)
            {
                lastTickTime = Time.time;
                Tick();
            }
        }

        private void LateUpdate()
        {
            Forward(false);
        }

        private void FixedUpdate()
        {
            Forward(true);
        }

        // Ticks every enabled tree once.
        public void Tick()
        {
            Behavior[] trees = behaviorTrees.ToArray();

            for (int i = 0; i < trees.Length; i++)
            {
                if (trees[i] == null)
                {
                    behaviorTrees.Remove(trees[i]);
                    continue;
                }

                trees[i].Tick();
            }
        }

        private void Forward(bool isFixed)
        {
            Behavior[] trees = behaviorTrees.ToArray();

            for (int i = 0; i < trees.Length; i++)
            {
                if (trees[i] != null)
                {
                    trees[i].ForwardLateUpdate(isFixed);
                }
            }
        }
    }
}
