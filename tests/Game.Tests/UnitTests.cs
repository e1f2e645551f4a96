/*
 * Tests MSUnitObject and nearby unit code: the behavior-tree move task, facing and model flip,
 * bone lookup across models, ground parenting, collision ignoring, sector targeting and state
 * reservation. Most tests build a unit through MakeWalker, which wires the child objects and
 * components the unit code uses, then drive the frame loop with EngineLoop.Run or RunUntil. Tests
 * that build a Walker call SkillTable.Clear before and after, because WalkerInfo gives every
 * Walker main skill 101 and SkillTable is static, so it carries over between tests.
 */
using System.Collections.Generic;
using System.Reflection;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class UnitTests
    {
        // A hero-side unit as the game wires it: body collider, character controller, a main
        // model, a HeroController and its AI tree on a child.
        private class Walker : MSUnitObject
        {
            /// <summary>
            /// Wires the unit in a fixed order: its info first, then the HeroController pointed
            /// back at this unit, then the AI object, which is initialised before it is started.
            /// </summary>
            public void Setup(MSUnitInfo info, GameObject ai)
            {
                Init(info);
                Controller = GetComponent<HeroController>();
                Controller.Unit = this;
                behaviorAI = ai;
                InitAI();
                StartAI();
            }
        }

        /// <summary>
        /// Fixes the base HP at 100 and the move speed at 150, and resolves the main skill from
        /// curMainSkillID, which MakeWalker sets to 101.
        /// </summary>
        private class WalkerInfo : MSUnitInfo
        {
            public override double GetBaseMaxHp() { return 100; }
            public override double GetBaseMoveSpeed() { return 150; }
            public override Skill GetMainSkill() { return GetSkill(curMainSkillID); }
        }

        /// <summary>
        /// The given tasks become the root tasks of the unit's behavior tree. With no tasks, the
        /// unit has no AI behaviour.
        /// </summary>
        private static Walker MakeWalker(params Task[] tasks)
        {
            GameObject floor = new GameObject("Floor");
            // The floor is 20 high, centred at y = -10, so its top is at y = 0 and spans 5000
            // along x for the walking tests.
            floor.AddComponent<BoxCollider>().size = new Vector3(5000, 20, 100);
            floor.transform.position = new Vector3(0, -10, 0);

            GameObject go = new GameObject("Hero");
            // The child names and the MainModel tag give the parts the tests reach through
            // hero.Center, hero.SkillDirection and unit.MainModel.
            new GameObject("Center").transform.parent = go.transform;
            new GameObject("SkillDirection").transform.parent = go.transform;
            GameObject body = new GameObject("Collider");
            body.transform.parent = go.transform;
            body.AddComponent<BoxCollider>().isTrigger = true;
            GameObject model = new GameObject("Model");
            model.tag = "MainModel";
            model.transform.parent = go.transform;
            model.AddComponent<SkeletonAnimation>().skeletonDataAsset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
            CharacterController cc = go.AddComponent<CharacterController>();
            cc.radius = 10;
            cc.height = 40;
            // With a height of 40 centred at y = 20, the capsule's bottom sits at the transform's
            // origin. The transform placed at y = 1 therefore starts 1 above the floor's top and
            // falls onto it.
            cc.center = new Vector3(0, 20, 0);
            go.transform.position = new Vector3(0, 1, 0);
            go.AddComponent<HeroController>();
            GameObject ai = new GameObject("AI");
            BehaviorTree tree = ai.AddComponent<BehaviorTree>();
            tree.SetRootTasks(tasks);

            WalkerInfo info = new WalkerInfo();
            info.Init(null, UnitType.Hero, AttrUnit.Instance.kAttrs, new ResAttrData());
            // Skill 101 is the SkillData row whose range the sector test reads.
            info.ChangeMainSkill(101);
            Walker unit = go.AddComponent<Walker>();
            unit.Setup(info, ai);
            // The tree does not restart after finishing, so its ExecutionStatus stays at Success
            // for the tests that wait on it.
            tree.RestartWhenComplete = false;
            return unit;
        }

        [Fact]
        public void MoveToTaskWalksTheGivenDistanceAndStops()
        {
            EngineLoop.Reset();
            SkillTable.Clear();
            MoveTo move = new MoveTo();
            // Moves by distance rather than toward a target, so the walk is 100 units from x = 0
            // along the facing direction set below.
            move.isMoveToTarget = false;
            move.distance = 100f;
            Walker unit = MakeWalker(move);
            unit.CurDirection = MSDirection.Right;
            EngineLoop.Run(2);
            Assert.True(MSUtil.CheckState(unit.StateID, StateID.Move));

            BehaviorTree tree = unit.AITree;
            // Waits up to 300 frames for the tree to finish.
            Assert.True(EngineLoop.RunUntil(() => tree.ExecutionStatus == TaskStatus.Success, 300));
            float x = unit.transform.position.x;
            // The window of 100 to 110 allows the last frame's step to overshoot the distance
            // slightly.
            Assert.InRange(x, 100f, 110f);
            Assert.False(MSUtil.CheckState(unit.StateID, StateID.Move));
            // Thirty more frames without movement show that the unit stopped rather than merely
            // finishing the task.
            EngineLoop.Run(30);
            Assert.Equal(x, unit.transform.position.x);
            Assert.Empty(EngineLoop.LoggedErrors);
            SkillTable.Clear();
        }

        [Fact]
        public void UnitTurnedLeftTurnsRightAgain()
        {
            EngineLoop.Reset();
            SkillTable.Clear();
            Walker unit = MakeWalker();
            unit.SetModelDirection(MSDirection.Left);
            Assert.True(unit.MainModel.skeleton.FlipX);
            unit.SetModelDirection(MSDirection.Right);
            Assert.False(unit.MainModel.skeleton.FlipX);
            Assert.Equal(MSDirection.Right, unit.CurDirection);
            SkillTable.Clear();
        }

        [Fact]
        public void BoneOfAnEarlierModelIsFoundPastALaterOneWithout()
        {
            EngineLoop.Reset();
            SkillTable.Clear();
            Walker unit = MakeWalker();
            SkeletonDataAsset withBone = ScriptableObject.CreateInstance<SkeletonDataAsset>();
            withBone.GetSkeletonData(true).AddBone(new Spine.BoneData("Weapon_Point2", null));
            SkeletonAnimation upper = new GameObject("Upper").AddComponent<SkeletonAnimation>();
            upper.skeletonDataAsset = withBone;
            // Initialize builds the skeleton, so the added Weapon_Point2 bone exists on it before
            // the lookup.
            upper.Initialize();
            // The model holding the bone comes first; the unit's own MainModel, which lacks it,
            // comes after.
            List<SkeletonAnimation> models = new List<SkeletonAnimation> { upper, unit.MainModel };
            Assert.NotNull(unit.FindBone("Weapon_Point2", models));
            SkillTable.Clear();
        }

        [Fact]
        public void GroupWeaponAttackTaskFailsWhileTheUnitMoves()
        {
            EngineLoop.Reset();
            SkillTable.Clear();
            Walker unit = MakeWalker(new IWeaponAttack_Group());
            // The unit is set moving before the tree runs, so the group attack task finds it in
            // motion.
            unit.Motion.Move(MSDirection.Right);
            EngineLoop.Run(2);
            Assert.Equal(TaskStatus.Failure, unit.AITree.ExecutionStatus);
            SkillTable.Clear();
        }

        [Fact]
        public void GameObjectDataLoadLetsItsUnitJumpThroughTheFloorAbove()
        {
            // IgnoreCollision under an MSGameObject hears the data load and then lets the unit pass
            // floors above its centre.
            EngineLoop.Reset();
            new GameObject("Ignore").AddComponent<IgnoreGameObjectManger>();
            GameObject floor = new GameObject("Floor");
            floor.tag = "Floor";
            floor.AddComponent<BoxCollider>().size = new Vector3(500, 20, 100);
            // The floor spans y = 90 to 110, above the unit's capsule (0 to 40). Moving up 200
            // would run into it unless collisions with it are ignored.
            floor.transform.position = new Vector3(0, 100, 0);
            GameObject go = new GameObject("Unit");
            CharacterController cc = go.AddComponent<CharacterController>();
            cc.radius = 10;
            cc.height = 40;
            cc.center = new Vector3(0, 20, 0);
            MSGameObject unit = go.AddComponent<MSGameObject>();
            GameObject comps = new GameObject("Components");
            comps.transform.parent = go.transform;
            comps.AddComponent<IgnoreCollision>();
            // The private fields are set by reflection because no prefab supplies them. The
            // components object is the one holding IgnoreCollision.
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            typeof(MSGameObject).GetField("m_componentsObject", flags).SetValue(unit, comps);
            typeof(MSGameObject).GetField("m_center", flags).SetValue(unit, comps.transform);
            unit.InitializeAfterLoadData();
            // One frame lets IgnoreCollision act on the data load before the move.
            EngineLoop.Run(1);

            cc.Move(new Vector3(0, 200, 0));
            // The unit reaches the full 200 only if the floor at y = 90 did not stop it.
            Assert.Equal(200f, go.transform.position.y, 3);
        }

        [Fact]
        public void HeroParentedToTheGroundItLandsOnStaysOnIt()
        {
            EngineLoop.Reset();
            SkillTable.Clear();
            Walker unit = MakeWalker();
            GameObject floor = GameObject.Find("Floor");
            // Retagged "Ground", the floor MakeWalker made becomes what the falling unit can
            // attach to.
            floor.tag = "Ground";
            // Twenty frames let the unit, starting 1 above the floor's top, land.
            EngineLoop.Run(20);
            Assert.Same(floor.transform, unit.transform.parent);
            Assert.InRange(unit.transform.position.y, 0f, 1f);
            SkillTable.Clear();
        }

        [Fact]
        public void ActorMadeAtTheSceneRootMovesUnderItsAnchor()
        {
            EngineLoop.Reset();
            GameObject actor = new GameObject("Actor");
            actor.transform.position = new Vector3(5f, 5f, 0f);
            Transform anchor = new GameObject("Anchor").transform;
            anchor.localScale = new Vector3(2f, 2f, 1f);
            Function.MoveActorChindren(actor, anchor);
            Assert.Same(anchor, actor.transform.parent);
            Assert.Equal(anchor.position, actor.transform.position);
            // The anchor's scale of 2 is checked unchanged after the actor is moved under it.
            Assert.Equal(new Vector3(2f, 2f, 1f), anchor.localScale);
        }

        [Fact]
        public void ShotAimedDownHitsTheUnitAheadAndNotTheOneAbove()
        {
            // The shot's sector (SkillData 101: radius 120, 0 to 40 degrees) turned 20 degrees down
            // crosses 0: the unit straight ahead is in it, the one above is not.
            EngineLoop.Reset();
            SkillTable.Clear();
            GameObject cam = new GameObject("Camera");
            cam.tag = "MainCamera";
            cam.AddComponent<Camera>().orthographic = true;
            cam.GetComponent<Camera>().orthographicSize = 320;
            // The orthographic size of 320 makes the view 640 high around y = 0, so both other
            // units at y = 1 and y = 101 are on screen.
            cam.transform.position = new Vector3(0, 0, -10);
            Walker hero = MakeWalker();
            Walker ahead = MakeWalker();
            Walker above = MakeWalker();
            ahead.transform.position = new Vector3(100, 1, 0);
            // Seen from the hero's centre at (0, 1, 0), both units are 100 away, inside radius
            // 120. Only the angle separates them: the unit ahead is at 0 degrees and the one above
            // at 90. The sector turned down 20 degrees covers -20 to 20.
            above.transform.position = new Vector3(0, 101, 0);
            hero.CurDirection = MSDirection.Right;
            hero.SkillDirection.localRotation = Quaternion.Euler(0, 0, -20);

            List<MSUnitObject> hit = Battle.Instance.GetRangeTargets(hero,
                new List<MSUnitObject> { ahead, above }, hero.Center.position, hero.GetMainSkill().GetBaseRange());

            Assert.Equal(new MSUnitObject[] { ahead }, hit);
            SkillTable.Clear();
        }

        [Fact]
        public void GunShotWithAMoveQueuedStaysAGunShot()
        {
            // A character of the older scripts firing its gun as it starts to walk (the survival's
            // hero with the fire button held and the stick pushed) shoots on the move; a melee
            // attack stays a melee attack.
            EngineLoop.Reset();
            // A StateController alone, with no unit, is enough to check how actions are reserved.
            StateController states = new GameObject("Hero").AddComponent<StateController>();
            states.DoAction(StateType.Attack);
            states.DoAction(StateType.Move);
            // The gun shot and the move are both kept, as combined flags, instead of the move
            // replacing the attack.
            Assert.Equal(StateType.Attack | StateType.Move, states.ReservedState);

            // The reservation is cleared between the two cases, so the second starts from nothing.
            states.ReservedState = StateType.None;
            states.DoAction(StateType.MeleeAttack);
            states.DoAction(StateType.Move);
            Assert.Equal(StateType.MeleeAttack | StateType.Move, states.ReservedState);
        }
    }
}
