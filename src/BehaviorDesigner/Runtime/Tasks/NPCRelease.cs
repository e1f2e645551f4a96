/*
 * Plays an NPC release clip a configured number of times and succeeds after the last pass. OnStart
 * reads the clip name and repeat count from the RepeatAniName resource string, stops motion and
 * plays the first pass. OnComplete counts passes and replays until the count is reached, and OnEnd
 * removes both skeleton handlers.
 */
using UnityEngine;
using Spine;
namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement/NPC")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    public class NPCRelease : BaseAction
    {
        //開放系
        private NPCObject npc;
        private int maxNum;
        private int curNum;
        private string aniName;
        private bool playEnd;

        public NPCRelease()
            : base()
        {

        }
        public override void OnStart()
        {
            m_skeletonAnim.state.Complete += OnComplete;
            m_skeletonAnim.state.Event += OnEvent;
            npc = Unit as NPCObject;
            // The string has the form name|count, e.g. Open|3 plays Open three times; without a
            // second field or with a non-integer count, the indexing or int.Parse throws.
            string[] strs = npc.Res.RepeatAniName.Split('|');
            aniName = strs[0];
            maxNum = int.Parse(strs[1]);
            curNum = 0;
            playEnd = false;
            this.Play(aniName, false, false);
            Unit.Motion.Stop();
        }

        protected void OnEvent(object _sender, Spine.EventTriggeredArgs _args)
        {
            // Each Event_Action event in the clip plays the NPC's Enable sound.
            if (_args.Event.Data.Name.Contains("Event_Action"))
            {
                SoundController._instance.GetEvent(npc.Res.SkeletonAnimationPath, "Enable");
            }
        }

        protected override void OnComplete(object _sender, Spine.CompleteArgs _args)
        {
            // curNum is reset in OnStart, so each run of the task plays the full repeat count.
            curNum++;
            // Forced, since the clip that just completed is still current and would not replay.
            if (curNum < maxNum)
                this.Play(aniName, false, true);
            else
                playEnd = true;
        }

        /// <summary>
        /// playEnd is set only by OnComplete, so the task runs until the final pass completes.
        /// </summary>
        public override TaskStatus OnUpdate()
        {
            if (playEnd == true)
                return TaskStatus.Success;
            return TaskStatus.Running;
        }
        public override void OnEnd()
        {
            base.OnEnd();
            m_skeletonAnim.state.Complete -= OnComplete;
            m_skeletonAnim.state.Event -= OnEvent;
        }
    }
}
