/*
 * Lift idle task: it replaces Stand's start logic with just playing the Stand_Front_ clip, so no
 * wait timer is set here and the rest of the behaviour comes from Stand.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement/Lift")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    public class LiftStand : Stand
    {
        public LiftStand()
            : base()
        {

        }
        public override void OnStart()
        {
            status = this.Play("Stand_Front_");
        }
    }

}
