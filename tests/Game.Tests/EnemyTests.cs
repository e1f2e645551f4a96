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
    }
}
