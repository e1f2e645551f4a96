using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CoreClassesTests
    {
        // Reads its managers through the protected getters every GLuaBehaviour (GView, ...) uses.
        class LuaBehaviourProbe : GLuaBehaviour
        {
            public LuaScriptMgr Lua { get { return LuaManager; } }
            public GTimerManager Timer { get { return TimerManger; } }
        }

        [Fact]
        public void GameManagerAwakeRegistersManagersThatLuaBehavioursGetBack()
        {
            EngineLoop.Reset();
            GGameManager game = new GameObject("GameManager").AddComponent<GGameManager>();
            LuaBehaviourProbe view = new GameObject("View").AddComponent<LuaBehaviourProbe>();
            EngineLoop.Step();

            Assert.NotNull(view.Lua);
            Assert.NotNull(view.Lua.lua);
            // The component managers live on the game manager's own object.
            Assert.NotNull(view.Timer);
            Assert.Same(game.GetComponent<GTimerManager>(), view.Timer);
            Assert.NotNull(game.GetComponent<GNetworkManager>());
            EngineLoop.Reset();
        }

        static Transform MakeTarget(Vector3 pos, int hp)
        {
            GameObject root = new GameObject("Enemy");
            root.AddComponent<MSGameObjectData>().HP = hp;
            GameObject body = new GameObject("Body");
            body.transform.SetParent(root.transform);
            root.transform.position = pos;
            return body.transform;
        }

        static MSSkill MakeSkill(Transform target, float speed)
        {
            MSSkill skill = new GameObject("Skill").AddComponent<MSSkill>();
            MSSkillInfo info = new MSSkillInfo();
            info.Speed = speed;
            skill.Property = info;
            skill.TargetTrans = target;
            return skill;
        }

        static GameObject Launch(Transform target)
        {
            GameObject missile = new GameObject("Missile");
            missile.AddComponent<GMoveToTarget>();
            missile.SendMessage("OnSetInfo", MakeSkill(target, 300));
            return missile;
        }

        // The highest point of a missile fired by a skill facing left (turned 180 degrees about y),
        // as GPositionSetter places it, over its first two seconds.
        static float HighestPointFiredLeft(float targetX)
        {
            EngineLoop.Reset();
            MSSkill skill = MakeSkill(MakeTarget(new Vector3(targetX, 0, 0), 10), 300);
            skill.transform.rotation = Quaternion.Euler(0, 180, 0);
            GameObject missile = new GameObject("Missile");
            missile.AddComponent<GMoveToTarget>();
            GPositionSetter.SetPosition(missile, skill, Vector3.zero, skill.StartRotation);
            float top = 0;
            for (int i = 0; i < 120; i++)
            {
                EngineLoop.Step();
                top = Mathf.Max(top, missile.transform.position.y);
            }
            return top;
        }

        [Fact]
        public void MissileTurnsBackOnlyForATargetThatCanBeHit()
        {
            // GMoveToTarget finds the target's state through GComponentUtil and steers by MSUtil.GetAngle.
            EngineLoop.Reset();
            Transform live = MakeTarget(new Vector3(-400, 0, 0), 10);
            GameObject missile = Launch(live);
            Vector3 aim = live.position + new Vector3(0, 50, 0);
            Assert.True(EngineLoop.RunUntil(() => Vector3.Distance(missile.transform.position, aim) < 20, 600));

            // A dead target (HP 0) behind the missile is not chased: it flies on ahead.
            EngineLoop.Reset();
            missile = Launch(MakeTarget(new Vector3(-400, 0, 0), 0));
            EngineLoop.Run(60);
            Assert.True(missile.transform.position.x > 100);
        }

        [Fact]
        public void MissileFiredLeftClimbsFirstOnlyForATargetBehindIt()
        {
            // The missile climbs 100 units before turning back to a target on the right, and flies
            // level at one on the left.
            Assert.True(HighestPointFiredLeft(400) > 90);
            Assert.True(HighestPointFiredLeft(-400) < 60);
        }

        [Fact]
        public void GuidedMissileFiredLeftShootsOutToTheLeft()
        {
            // A skill on a unit facing left is turned 180 degrees about y, so the shoot-out up and
            // forward is mirrored to the left.
            EngineLoop.Reset();
            MSSkill skill = MakeSkill(null, 300);
            skill.transform.rotation = Quaternion.Euler(0, 180, 0);
            GameObject missile = new GameObject("Missile");
            GGuidedMissileMoveDirection guided = missile.AddComponent<GGuidedMissileMoveDirection>();
            guided.IsShootOutRotation = true;
            guided.Distance = 100;
            guided.Direction = new Vector3(1, 1, 0);
            GPositionSetter.SetPosition(missile, skill, Vector3.zero, skill.StartRotation);
            EngineLoop.RunSeconds(1f);
            Assert.InRange(missile.transform.position.x, -110f, -90f);
        }

        [Fact]
        public void TimeOverBroadcastClearsTheMissionThroughItsTimerCondition()
        {
            // GMessenger carries "OnTimeOver" to the mission's timer condition, whose manager
            // announces "MissionClear" to C# listeners and to Lua's ViewEvent.
            EngineLoop.Reset();
            LuaScriptMgr lua = new LuaScriptMgr();
            lua.Start();
            lua.DoString("ViewEvent.AddListener('MissionClear', function() heard = (heard or 0) + 1 end)");
            GameObject mission = new GameObject("Mission");
            mission.AddComponent<MissionClearTimer>();
            mission.AddComponent<MissionClearConditionManager>();
            // Start broadcasts "OnTimeAttackMode", which nobody hears: ignored in the default mode.
            EngineLoop.Step();
            int clears = 0;
            GCallback onClear = () => clears++;
            GMessenger.AddListener("MissionClear", onClear);
            GMessenger.Broadcast("OnTimeOver");
            Assert.Equal(1, clears);
            Assert.Equal(1.0, lua.DoString("return heard")[0]);

            // Disabled, the timer stops listening: its last listener gone, the key is dropped and
            // a broadcast that requires a listener throws.
            mission.SetActive(false);
            Assert.Throws<GMessengerInternal.BroadcastException>(() => GMessenger.Broadcast("OnTimeOver", GMessengerMode.REQUIRE_LISTENER));
            GMessenger.RemoveListener("MissionClear", onClear);
            lua.Destroy();
            EngineLoop.Reset();
        }
    }
}
