/*
 * Builds a prisoner NPC by hand and checks that its AI tree drives its skeleton's clips, then ends
 * in Success. A behavior tree with NPCRelease and NPCRescued as root tasks is registered as the
 * AI/Prefabs/PrisonerAI prefab, and Prisoner.Setup loads it through the row's AITreeName. The test
 * then advances EngineLoop in seconds and reads the current clip and the tree's status.
 */
using System.Collections.Generic;
using System.Reflection;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Spine;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class AssistantTests
    {
        // A prisoner NPC as NPCObject.Init wires it, with its NPC row set in place of the table:
        // main model, HeroController, and the AI tree loaded from AI/Prefabs by the row's AITreeName.
        private class Prisoner : NPCObject
        {
            public void Setup(ResNPCData res)
            {
                NPCInfo info = new NPCInfo();
                info.Res = res;
                info.Init(res, UnitType.NPC, AttrUnit.Instance.kAttrs, new ResAttrData(), 1);
                // The row goes into the private npcData field before InitAI, which picks the tree
                // prefab by this row's AITreeName.
                typeof(NPCObject).GetField("npcData", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(this, res);
                Init((MSUnitInfo)info);
                Controller = GetComponent<HeroController>();
                Controller.Unit = this;
                InitAI();
                StartAI();
            }
        }

        [Fact]
        public void ReleasedPrisonerRepeatsItsActionThenPlaysRescuedAndSucceeds()
        {
            EngineLoop.Reset();
            GameObject ai = new GameObject("PrisonerAI");
            ai.AddComponent<BehaviorTree>().SetRootTasks(new NPCRelease(), new NPCRescued());
            Resources.RegisterPrefab("AI/Prefabs/PrisonerAI", ai);

            GameObject go = new GameObject("Prisoner");
            new GameObject("Center").transform.parent = go.transform;
            GameObject model = new GameObject("Model");
            model.tag = "MainModel";
            model.transform.parent = go.transform;
            SkeletonDataAsset asset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
            SkeletonData data = asset.GetSkeletonData(true);
            // Both clips have no timelines and last 0.5 s each, so the timings below follow from
            // these durations alone.
            data.AddAnimation(new Spine.Animation("Cry", new List<Timeline>(), 0.5f));
            data.AddAnimation(new Spine.Animation("Thanks", new List<Timeline>(), 0.5f));
            SkeletonAnimation skeleton = model.AddComponent<SkeletonAnimation>();
            skeleton.skeletonDataAsset = asset;
            CharacterController cc = go.AddComponent<CharacterController>();
            cc.radius = 10;
            cc.height = 40;
            go.AddComponent<HeroController>();

            ResNPCData res = new ResNPCData();
            res.AITreeName = "PrisonerAI";
            res.RepeatAniName = "Cry|2";
            res.RescuedAniName = "Thanks";
            Prisoner npc = go.AddComponent<Prisoner>();
            npc.Setup(res);
            // With restarting off, the tree stays at Success once it finishes, so RunUntil below
            // can observe that status.
            npc.AITree.RestartWhenComplete = false;

            // "Cry|2" plays Cry twice (1s), then the rescued clip plays to its end.
            EngineLoop.RunSeconds(0.8f);
            Assert.Equal("Cry", skeleton.animationName);
            // At 0.8 + 0.4 = 1.2 s, Cry has ended at 1.0 s and Thanks is 0.2 s into its 0.5 s, so
            // the tree is still running.
            EngineLoop.RunSeconds(0.4f);
            Assert.Equal("Thanks", skeleton.animationName);
            Assert.Equal(TaskStatus.Running, npc.AITree.ExecutionStatus);
            // The tree reaches Success only after the rescued clip ends, and 60 bounds the wait.
            Assert.True(EngineLoop.RunUntil(() => npc.AITree.ExecutionStatus == TaskStatus.Success, 60));
            Assert.Empty(EngineLoop.LoggedErrors);
        }
    }
}
