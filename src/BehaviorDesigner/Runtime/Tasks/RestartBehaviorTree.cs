/*
 * Behavior tree action that restarts a behavior tree component by disabling it and then enabling
 * it again. OnAwake finds the target once, among the Behavior components on the given GameObject
 * or on the default one. It picks the component whose Group matches group, or the first one if
 * none matches. OnUpdate fails when nothing was found; otherwise it cycles that component and
 * succeeds.
 */
using UnityEngine;
using BehaviorDesigner;
using BehaviorDesigner.Runtime;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskDescription("Restarts a behavior tree, returns success after it has been restarted.")]
    [TaskIcon("{SkinColor}RestartBehaviorTreeIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=66")]
    public class RestartBehaviorTree : Action
    {
        [Tooltip("The GameObject of the behavior tree that should be restarted. If null use the current behavior")]
        public SharedGameObject behaviorGameObject;
        [Tooltip("The group of the behavior tree that should be restarted")]
        public SharedInt group;

        /// <summary>
        /// Set once in OnAwake. It stays null when the GameObject has no Behavior component, and
        /// then OnUpdate fails.
        /// </summary>
        private Behavior behavior;
        public override void OnAwake()
        {
            var bh = GetDefaultGameObject(behaviorGameObject.Value).GetComponents<Behavior>();
            if (bh.Length == 1) {
                behavior = bh[0];
                return;
            } else if (bh.Length > 1) {
                for (int i = 0; i < bh.Length; ++i) {
                    if (bh[i].Group == group.Value) {
                        behavior = bh[i];
                        break;
                    }
                }
                if (behavior == null) {
                    behavior = bh[0];
                }
            }
        }

        // Restart the behavior tree - fail if it doesn't exist
        public override TaskStatus OnUpdate()
        {
            if (behavior == null) {
                return TaskStatus.Failure;
            }
            // The disable and enable pair is the restart itself, and both calls go to the same
            // component cached in OnAwake.
            behavior.DisableBehavior();
            behavior.EnableBehavior();
            return TaskStatus.Success;
        }

        public override void OnReset()
        {
            // Clears only the cached target; the shared inputs keep their values.
            behavior = null;
        }
    }
}
