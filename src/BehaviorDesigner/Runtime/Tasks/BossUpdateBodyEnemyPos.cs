/*
 * Keeps one of the boss's body enemies on a skeleton bone. OnStart finds the enemy in
 * boss.BodyEnemy by EnemyId and the bone on the main model by BoneName. Each update copies the
 * bone's world x and y into the enemy's local position, with z -10.
 */
using BehaviorDesigner.Runtime.Tasks;
using Spine;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskCategory("Movement/Boss")]
    public class BossUpdateBodyEnemyPos : BaseAction
    {
        [Tooltip(" EnemyId")]
        public SharedInt EnemyId;
        [Tooltip(" BoneName")]
        public SharedString BoneName;

        private BossObject boss;
        GameObject enemy;
        Bone bone;


        public override void OnStart()
        {
            boss = Unit as BossObject;

            enemy = boss.BodyEnemy[EnemyId.Value];

            bone = Unit.MainModel.skeleton.FindBone(BoneName.Value);
        }

        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
                return TaskStatus.Failure;

            // The bone's WorldX/WorldY are used as the enemy's local position, so they are read in
            // the space of the enemy's parent.
            enemy.transform.localPosition = new Vector3(bone.WorldX, bone.WorldY,-10);

            // After placing the enemy, the update reports Failure.
            return TaskStatus.Failure;
        }
    }


}
