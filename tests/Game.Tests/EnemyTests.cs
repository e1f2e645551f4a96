using System.Collections.Generic;
using System.Reflection;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class EnemyTests
    {
        // Monsters as the game wires them: the AI tree comes from the AI/Prefabs prefab named by
        // the monster's AITreeName and sits under the unit.
        private class Body : MonsterObject
        {
            protected override void Start() { } // drops need a drop table row
            public void Setup(MonsterInfo info) { Init((MSUnitInfo)info); InitAI(); }
        }

        private class Boss : BossObject
        {
            public void Setup(MonsterInfo info) { Init((MSUnitInfo)info); InitAI(); StartAI(); }
        }

        private static MonsterInfo MakeInfo(string treeName, params Task[] tasks)
        {
            GameObject ai = new GameObject(treeName);
            ai.AddComponent<BehaviorTree>().SetRootTasks(tasks);
            Resources.RegisterPrefab("AI/Prefabs/" + treeName, ai);
            MonsterInfo info = new MonsterInfo();
            ResAttrData attr = new ResAttrData();
            attr.HP = 100;
            info.Init(null, UnitType.Monster, AttrUnit.Instance.kAttrs, attr);
            info.Res = new ResMonster();
            info.Res.AITreeName = treeName;
            return info;
        }

        [Fact]
        public void BossTreeStartsThenStopsItsBodyEnemiesAttackAndKeepsRunning()
        {
            EngineLoop.Reset();
            Body body = new GameObject("BodyEnemy").AddComponent<Body>();
            body.Setup(MakeInfo("BodyAI", new Log()));
            Assert.False(body.IsRunning);

            GameObject bossGo = new GameObject("Boss");
            Boss boss = bossGo.AddComponent<Boss>();
            boss.BodyEnemy.Add(7, body.gameObject);
            BossStopBodyEnemyAttack stop = new BossStopBodyEnemyAttack();
            stop.AttackType = false;
            boss.Setup(MakeInfo("BossAI", new SetBossAppeared(), stop));
            boss.AITree.RestartWhenComplete = false;

            EngineLoop.Run(5);
            // SetBossAppeared started the body enemy's AI, the stop task stopped it again; the
            // boss's own tree ran through and the boss keeps running.
            Assert.True(boss.HasAppeared);
            Assert.False(body.IsRunning);
            Assert.True(boss.IsRunning);
            Assert.Equal(TaskStatus.Success, boss.AITree.ExecutionStatus);
            Assert.Empty(EngineLoop.LoggedErrors);
        }

        // An enemy of the older scripts (MSGameObject) standing by default, with its data, its
        // locomotion, the given state, a controller and a main model holding the given clips.
        private static MSGameObject MakeOlderEnemy<TState>(params string[] clips) where TState : MSState
        {
            GameObject root = new GameObject("Enemy");
            root.SetActive(false);
            root.AddComponent<CharacterController>();
            root.AddComponent<Locomotion>();
            MSEnemyInfo info = new MSEnemyInfo();
            info.BasePrefabName = "MSEnemy";
            typeof(MSEnemyData).GetField("m_msEnemyInfo", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(root.AddComponent<MSEnemyData>(), info);
            root.AddComponent<StateController>();
            root.AddComponent<StandState>().IsDefault = true;
            root.AddComponent<TState>();
            root.AddComponent<MSControllerBase>();
            MSGameObject enemy = root.AddComponent<MSGameObject>();
            typeof(MSGameObject).GetField("m_componentsObject", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(enemy, root);
            GameObject model = new GameObject("Model");
            model.tag = "MainModel";
            model.transform.parent = root.transform;
            SkeletonDataAsset asset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
            foreach (string clip in clips)
            {
                asset.GetSkeletonData(true).AddAnimation(new Spine.Animation(clip, new List<Spine.Timeline>(), 0.5f));
            }
            model.AddComponent<SkeletonAnimation>().skeletonDataAsset = asset;
            root.SetActive(true);
            return enemy;
        }

        [Fact]
        public void EnemyFrightenedTwiceInOneLifeResumesEachTime()
        {
            // An enemy of the older scripts that catches sight of the hero plays its Frighten clip
            // with its controller paused; the clip's end resumes the controller, the second time too.
            EngineLoop.Reset();
            MSGameObject enemy = MakeOlderEnemy<EnemyRepeatActionState>("Stand_Front_", "Frighten");
            enemy.InitializeAfterLoadData();

            for (int i = 0; i < 2; i++)
            {
                enemy.DoAction(StateType.RepeatAcion);
                enemy.PauseController();
                EngineLoop.RunSeconds(1f);
                Assert.True(enemy.Controller.enabled);
                enemy.DoAction(StateType.Stand);
                EngineLoop.Run(1);
                Assert.Equal(StateType.Stand, enemy.GetCurState);
            }
            Assert.Empty(EngineLoop.LoggedErrors);
        }

        [Fact]
        public void FollowerWalksToItsTargetAndStopsAtTheApproachDistance()
        {
            // The follower walks its unit at the unit's data speed and, with the default
            // ApproachDistance of -100, stops it 100 to 110 short of a target on its right.
            EngineLoop.Reset();
            MSGameObject enemy = MakeOlderEnemy<EnemyRepeatActionState>("Stand_Front_");
            enemy.InitializeAfterLoadData();
            enemy.GetComponent<MSEnemyData>().Info.MoveSpeed = 100;
            GFollowObject follow = enemy.gameObject.AddComponent<GFollowObject>();
            follow.CenterTrans = enemy.transform;
            follow.TargetTrans = new GameObject("Target").transform;
            follow.TargetTrans.position = new Vector3(300, 0, 0);

            EngineLoop.RunSeconds(5f);
            Assert.InRange(enemy.transform.position.x, 190f, 200f);
            Assert.Empty(EngineLoop.LoggedErrors);
        }

        [Fact]
        public void EnemyWithOneGunDeathClipPlaysItAndFinishesDying()
        {
            // Shot dead, an enemy whose skeleton holds a single gun death clip, "Gun_Die1", plays it
            // and, at its end, leaves the death state.
            EngineLoop.Reset();
            LuaScriptMgr lua = new LuaScriptMgr();
            lua.Start();
            try
            {
                new GameObject("Sound").AddComponent<SoundController>();
                MSGameObject enemy = MakeOlderEnemy<EnemyDieState>("Stand_Front_", "Gun_Die1");
                enemy.InitializeAfterLoadData();

                enemy.DoAction(StateType.Die);
                EngineLoop.Run(1);
                Assert.Equal("Gun_Die1", enemy.MainModel.animationName);
                EngineLoop.RunSeconds(1f);
                Assert.Equal(StateType.Stand, enemy.GetCurState);
                Assert.Empty(EngineLoop.LoggedErrors);
            }
            finally
            {
                lua.Destroy();
            }
        }

        [Fact]
        public void EnemySlugDeathSendsOnDiedOnce()
        {
            // A grounded enemy slug shot dead tells the OnDied listeners once.
            EngineLoop.Reset();
            LuaScriptMgr lua = new LuaScriptMgr();
            lua.Start();
            int died = 0;
            GCallback<MSGameObject> onDied = delegate { died++; };
            GMessenger<MSGameObject>.AddListener("OnDied", onDied);
            try
            {
                new GameObject("Sound").AddComponent<SoundController>();
                new GameObject("Ignore").AddComponent<IgnoreGameObjectManger>();
                MSGameObject enemy = MakeOlderEnemy<DieEnemySlug>("Stand_Front_", "Die");
                enemy.gameObject.AddComponent<UpdateFlyHeight>().enabled = false;
                enemy.InitializeAfterLoadData();

                enemy.DoAction(StateType.Die);
                EngineLoop.Run(1);
                Assert.Equal("Die", enemy.MainModel.animationName);
                Assert.Equal(1, died);
                Assert.Empty(EngineLoop.LoggedErrors);
            }
            finally
            {
                GMessenger<MSGameObject>.RemoveListener("OnDied", onDied);
                lua.Destroy();
            }
        }
    }
}
