/*
 * Drives a lift and a slug frame by frame on the engine loop, and each test resets the loop first.
 * The lift test registers data row 7, a skeleton asset with the Move_Front_ animation and an AI
 * prefab whose behaviour tree runs LiftMoveTo. It then builds the child objects a lift is made of,
 * initialises the lift and watches it climb and switch its fall colliders. The slug test puts the
 * components beside a SlugController, broadcasts the data-loaded message and then a fired skill,
 * and times the pause that follows.
 */
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Lifts (the platforms slugs and heroes ride) on the engine's frame loop.
    public class SlugTests
    {
        [Fact]
        public void LiftMovesToItsTargetThroughAccelerateMoveAndFinishes()
        {
            EngineLoop.Reset();
            AttrDataTable.Clear();
            // One-row attribute table with ID and HP columns, loaded from CSV text.
            AttrDataTable.Load("ID,HP\r\n1,1\r\n");
            LiftObjectTable.datas.Clear();
            ResLiftData res = new ResLiftData();
            res.id = 7;
            res.name = "Lift";
            res.skeletonAnimationPath = "Lift";
            res.moveY = 300f;
            res.moveSpeed = 150f;
            res.OutPutType = BlockWall.Right;
            // Collider centres and sizes are written as slash-separated x/y/z values.
            res.steppingStoneColliderCenter = "0/0/0";
            res.steppingStoneColliderBoxSize = "200/20/10";
            res.triggerColliderCenter = "0/20/0";
            res.triggerColliderBoxSize = "200/40/10";
            res.AITreeName = "AILift";
            LiftObjectTable.datas.Add(7, res);

            SkeletonDataAsset skeleton = ScriptableObject.CreateInstance<SkeletonDataAsset>();
            skeleton.GetSkeletonData(false).AddAnimation(new Spine.Animation("Move_Front_", new List<Spine.Timeline>(), 1f));
            Resources.RegisterAsset("Object/Lift", skeleton);
            // The tree's single root task, LiftMoveTo, is what moves the lift once the lift is
            // active.
            GameObject ai = Resources.NewPrefab("AI/Prefabs/AILift", typeof(BehaviorTree));
            ai.GetComponent<BehaviorTree>().SetRootTasks(new Task[] { new LiftMoveTo() });

            GameObject go = new GameObject("Lift");
            new GameObject("Center").transform.parent = go.transform;
            GameObject model = new GameObject("Model");
            model.tag = "MainModel";
            model.transform.parent = go.transform;
            model.AddComponent<SkeletonAnimation>();
            GameObject step = new GameObject("SteppingStoneCollider");
            step.transform.parent = go.transform;
            step.AddComponent<BoxCollider>();
            // Both fall colliders are created here; OutPutType decides which one stays on at the
            // end.
            foreach (string name in new[] { "LeftBlockFallCollider", "RightBlockFallCollider" })
            {
                GameObject wall = new GameObject(name);
                wall.transform.parent = go.transform;
                wall.AddComponent<BoxCollider>();
            }
            go.transform.position = new Vector3(100, 0, 0);
            LiftObject lift = go.AddComponent<LiftObject>();
            Assert.True(lift.Init(7));
            // Deactivating and then reactivating runs the object's OnDisable and OnEnable after
            // Init has read row 7.
            go.SetActive(false);
            go.SetActive(true);

            GameObject left = go.transform.Find("LeftBlockFallCollider").gameObject;
            GameObject right = go.transform.Find("RightBlockFallCollider").gameObject;

            // The lift starts from rest: after ten frames it is short of what full speed would
            // cover, and both sides are blocked while it moves.
            EngineLoop.Run(10);
            Assert.True(lift.HasMoved);
            // The upper bound is the distance covered at the full moveSpeed over ten frames. At
            // 1/60 s a frame that is 150 × 10 / 60 = 25 units, and a lift that starts from rest
            // must stay below it.
            Assert.InRange(go.transform.position.y, 0.01f, 150f * 10 * Time.deltaTime);
            Assert.True(left.activeSelf && right.activeSelf);

            // It stops on its target (moveY above the start) and opens the output side only.
            Assert.True(EngineLoop.RunUntil(() => !lift.AccelerateMove.IsMoving, 600));
            // The start y of 0 plus moveY 300 gives the exact target (100, 300, 0), and x is
            // unchanged.
            Assert.Equal(new Vector3(100, 300, 0), go.transform.position);
            Assert.True(left.activeSelf);
            // OutPutType is BlockWall.Right, so only the right fall collider is switched off.
            Assert.False(right.activeSelf);
            Assert.Empty(EngineLoop.LoggedErrors);
            // The static tables are cleared again so row 7 does not carry into other tests.
            LiftObjectTable.datas.Clear();
            AttrDataTable.Clear();
        }
            [Fact]
        public void SlugSkillFirePausesTheSlugForTheSkillsStopTime()
        {
            // Once its data is loaded, the updater beside a slug's controller pauses the slug for a
            // fired skill's AttStopTime.
            EngineLoop.Reset();
            GameObject go = new GameObject("Slug");
            go.AddComponent<MSSlugObject>();
            go.AddComponent<SlugUpperStateController>();
            go.AddComponent<Locomotion>();
            SlugController slug = go.AddComponent<SlugController>();
            go.AddComponent<SlugControllerUpdater>();
            // One step lets the new components run their start-up before the data-loaded broadcast
            // reaches them.
            EngineLoop.Step();
            go.BroadcastMessage("Broadcast_InitializeAfterDataLoad", SendMessageOptions.DontRequireReceiver);

            MSSkill skill = new GameObject("Skill").AddComponent<MSSkill>();
            MSSkillInfo info = new MSSkillInfo();
            info.AttStopTime = 0.5f;
            skill.Property = info;
            // The skill's AttStopTime of 0.5 s sets how long StopForSkill stays true.
            go.BroadcastMessage("OnFireSkill", skill, SendMessageOptions.DontRequireReceiver);
            EngineLoop.Step();
            Assert.True(slug.StopForSkill);
            // The wait is capped at 120 frames; at 1/60 s a frame, the 0.5 s pause needs about 30.
            Assert.True(EngineLoop.RunUntil(() => !slug.StopForSkill, 120));
            // The loop is reset again so these objects do not linger into later tests.
            EngineLoop.Reset();
        }
    }
}
