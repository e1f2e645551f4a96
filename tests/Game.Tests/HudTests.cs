/*
 * Checks three UI paths: the overhead HP bar that HPBarSetter builds from a HUD prefab, the battle
 * popups the Lua side shows and updates, and the direction message UIJoystick sends for a drag.
 * Each test builds only the object tree it needs, with the child names and tags that the code
 * under test finds things by. Private fields that have to be set directly are filled through
 * reflection.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class HudTests
    {
        static GameObject AddChild(Transform parent, string name)
        {
            GameObject go = new GameObject(name);
            go.transform.parent = parent;
            return go;
        }

        // The overhead HUD prefab HPBarSetter loads: Enemy/OverHead with the bar and level, Enemy/Center.
        static void RegisterHudPrefab()
        {
            GameObject hud = new GameObject("HUD");
            GameObject enemy = AddChild(hud.transform, "Enemy");
            // The template is inactive, so it does not run on its own. Only the copies HPBarSetter
            // takes from it are used.
            enemy.SetActive(false);
            AddChild(enemy.transform, "Center");
            Transform overHead = AddChild(enemy.transform, "OverHead").transform;
            GameObject bar = AddChild(overHead, "Progress Bar");
            bar.AddComponent<UISlider>();
            AddChild(bar.transform, "Foreground").AddComponent<UISprite>();
            Transform level = AddChild(overHead, "Level").transform;
            AddChild(level, "class").AddComponent<UISprite>();
            AddChild(level, "level").AddComponent<UILabel>();
            // Registered under the path HPBarSetter loads from, in place of a real asset.
            Resources.RegisterPrefab("UI/Misc/HUD", hud);
        }

        [Fact]
        public void EnemyHpBarFollowsItsHpAndLevel()
        {
            EngineLoop.Reset();
            RegisterHudPrefab();
            GameObject root = new GameObject("Enemy");
            // The root stays inactive until the data, the unit and the HPBarSetter are all
            // attached, so the setter's start-up finds them.
            root.SetActive(false);
            root.tag = "Enemy";
            MSEnemyInfo info = new MSEnemyInfo();
            info.MaxLife = 1000;
            info.Life = 1000;
            MSEnemyData data = root.AddComponent<MSEnemyData>();
            // The name must match MSEnemyData's private field exactly. Otherwise GetField returns
            // null and SetValue throws.
            typeof(MSEnemyData).GetField("m_msEnemyInfo", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(data, info);
            MSGameObject unit = root.AddComponent<MSGameObject>();
            GameObject comps = AddChild(root.transform, "Components");
            // Gives the unit the child that holds its components, so the setter hangs under the
            // enemy it belongs to.
            typeof(MSGameObject).GetField("m_componentsObject", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(unit, comps);
            comps.AddComponent<HPBarSetter>();
            root.SetActive(true);
            EngineLoop.Run(2);

            UISlider bar = root.GetComponentInChildren<UISlider>();
            // Full life, 1000 of 1000, gives a bar value of 1.
            Assert.Equal(1f, bar.value, 3);
            Assert.Equal("hud_slug_hp_progress_bar", bar.transform.Find("Foreground").GetComponent<UISprite>().spriteName);

            // Damage writes the enemy's HP; the bar shows the share left, the label the level.
            data.HP = 250;
            // 250 of 1000 gives 0.25. No frame runs between the write and the check, so the bar
            // has to update on the HP write itself.
            Assert.Equal(0.25f, bar.value, 3);
            data.Level = 12;
            // The level label changes on the write in the same way, shown as "Lv." followed by the
            // number.
            Assert.Equal("Lv.12", root.GetComponentInChildren<UILabel>().text);
        }

        [Fact]
        public void BossWarningAndArenaFightShowOnTheBattleScreensPopups()
        {
            EngineLoop.Reset();
            LuaScriptMgr lua = new LuaScriptMgr();
            try
            {
                lua.Start();
                GameObject screen = new GameObject("InGameUI");
                // The tag and the child names are what the popups are found by, so the names below
                // have to stay as they are.
                screen.tag = "InGameUI";
                GameObject warning = AddChild(screen.transform, "UIPopupBossAppear");
                warning.SetActive(false);
                GameObject pvp = AddChild(screen.transform, "UIPopupPVPBattle");
                pvp.SetActive(false);
                UILabel count = AddChild(pvp.transform, "CoolDown").AddComponent<UILabel>();
                // The slider's name combines the team and the fighter index that UpdateHP is given
                // below: RedTeam and 7.
                UISlider hp = AddChild(AddChild(pvp.transform, "Fighters").transform, "HP_RedTeam_7").AddComponent<UISlider>();

                // As MSBossBaseNew calls it: the warning shows while the boss walks in, then hides.
                lua.CallLuaFunction("BattleUIManager.showBossAppearUI", true);
                Assert.True(warning.activeSelf);
                lua.CallLuaFunction("BattleUIManager.showBossAppearUI", false);
                Assert.False(warning.activeSelf);
                // Hiding the warning also removes its entry from the popup manager's shown table.
                Assert.Null(lua.DoString("return UIPopupManager.shown[88]")[0]);

                // As PVPFloorManager and ActionDamage call it: the arena screen, its count-down and a fighter's HP.
                lua.CallLuaFunction("BattleUIManager.ShowBattlePVPUI");
                lua.CallLuaFunction("UIPopupPVPBattle.UpdateCoolDown", 2);
                lua.CallLuaFunction("UIPopupPVPBattle.UpdateHP", 7, 0.25f, "RedTeam");
                Assert.True(pvp.activeSelf);
                Assert.Equal("2", count.text);
                Assert.Equal(0.25f, hp.value, 3);
                // Lua numbers come back as doubles, which is why the count-down is compared as
                // 2.0.
                Assert.Equal(new object[] { true, 2.0, "RedTeam" }, lua.DoString("return UIPopupManager.shown[196], UIPopupPVPBattle.coolDown, UIPopupPVPBattle.fighters.RedTeam[7].tag"));
            }
            finally
            {
                lua.Destroy();
            }
        }

        // The input connector the joystick sends its moves to, by message name.
        private class StickInput : MonoBehaviour
        {
            /// <summary>
            /// The direction message that last arrived, with its parameter.
            /// </summary>
            public string move;
            public JoyStickParam param;
            /// <summary>
            /// These are private and are reached only by name through the joystick's messages.
            /// </summary>
            void Right(JoyStickParam p) { move = "Right"; param = p; }
            void Left(JoyStickParam p) { move = "Left"; param = p; }
        }

        [Fact]
        public void JoystickPushedStraightRightMovesRight()
        {
            EngineLoop.Reset();
            // The connector is named UIInputConnector and sits under UIBattle, where the joystick
            // finds it.
            StickInput input = AddChild(new GameObject("UIBattle").transform, "UIInputConnector").AddComponent<StickInput>();
            UIJoystick stick = new GameObject("Joystick").AddComponent<UIJoystick>();
            stick.OnRightMessage = "Right";
            stick.OnLeftMessage = "Left";
            // One frame lets the joystick find its connector before any drag is sent.
            EngineLoop.Run(1);

            // A drag to the right with a float error below the centre line: the angle is a tiny
            // negative one.
            stick.SendMessage("OnDragStart");
            // Starting from a drag of (60, -1e-5), the knob ends up at x 30, the delta is 0.6, and
            // the tiny negative y still gives an angle of 0 and mode 0, which is rightward.
            stick.SendMessage("OnDrag", new Vector2(60f, -1e-5f));
            Assert.Equal(30f, stick.transform.localPosition.x, 3);
            Assert.Equal(0, stick.actionMode());
            Assert.Equal("Right", input.move);
            Assert.Equal(0f, input.param.AngleZ);
            Assert.Equal(0.6f, input.param.Delta, 3);
        }
    }
}
