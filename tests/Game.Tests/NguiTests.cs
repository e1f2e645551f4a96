/*
 * Builds small widget hierarchies in code and drives them the way the game would: button clicks
 * are sent through UICamera.Notify, text is typed by setting the input's value, and time passes
 * through EngineLoop frames and seconds. The tests cover a quantity picker, a layered health bar,
 * a looping scroll list, tab selection and the server picker. Each test first resets EngineLoop,
 * and the tab tests also clear the static UITabBase.selectTab, because that state outlives a
 * single test. Most setups add components to an inactive object and activate it only after the
 * fields are set, so start-up code sees the finished configuration.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class NguiTests
    {
        /// <summary>
        /// Child names matter, since the components under test look their parts up by path.
        /// </summary>
        static GameObject AddChild(Transform parent, string name)
        {
            GameObject go = new GameObject(name);
            go.transform.parent = parent;
            return go;
        }

        // The quantity picker's Awake finds its buttons, label and input by path and binds them.
        static UICounter NewCounter(out UIInput input, out UILabel num, int characterLimit = 2)
        {
            GameObject root = new GameObject("Counter");
            input = AddChild(root.transform, "SPT_InputField").AddComponent<UIInput>();
            // The limit is set here, before the counter component exists, so the counter binds an
            // input that already has its final limit.
            input.characterLimit = characterLimit;
            num = AddChild(input.transform, "LB_Num").AddComponent<UILabel>();
            foreach (string name in new[] { "Btn_Add_1", "Btn_Reduce_1", "Btn_Add_10", "Btn_Reduce_10", "Btn_Max" })
                AddChild(root.transform, name).AddComponent<UIButton>();
            // The counter is added last, to a root that is already active, so its Awake runs at
            // once and finds every child built above.
            return root.AddComponent<UICounter>();
        }

        // An inactive vertical loop list: a 200-high clipped panel and a grid of 100-high cells.
        static UILoopDraggablePanel NewVerticalList(out GameObject go, out UIPanel panel)
        {
            EngineLoop.Reset();
            go = new GameObject("List");
            // The object stays inactive while the panel, grid and list are configured; each test
            // activates it only when its settings are complete.
            go.SetActive(false);
            panel = go.AddComponent<UIPanel>();
            panel.clipping = UIDrawCall.Clipping.SoftClip;
            // The region is 300 wide and 200 tall, so it shows two 100-high cells at a time.
            panel.baseClipRegion = new Vector4(0f, 0f, 300f, 200f);
            UILoopGrid grid = AddChild(go.transform, "Grid").AddComponent<UILoopGrid>();
            grid.cellNum = 4;
            grid.cellHeight = 100f;
            UILoopDraggablePanel list = go.AddComponent<UILoopDraggablePanel>();
            // Drag movement is scaled per axis, so a scale of up leaves only vertical movement.
            list.scale = Vector3.up;
            return list;
        }

        static void Click(UICounter counter, string button)
        {
            // This sends OnClick with a null argument straight to the named child, as a tap would.
            UICamera.Notify(counter.transform.Find(button).gameObject, "OnClick", null);
        }

        [Fact]
        public void CounterButtonsChangeTheValueLabelAndInput()
        {
            EngineLoop.Reset();
            UIInput input;
            UILabel num;
            UICounter counter = NewCounter(out input, out num);
            int changes = 0;
            counter.onValueChange = () => changes++;
            // The value starts at 5 with a maximum of 20, and the label already shows the new
            // value.
            counter.SetValue(5, 20);
            Assert.Equal("5", num.text);

            Click(counter, "Btn_Add_1");
            Assert.Equal(6, counter.Value);
            Assert.Equal("6", num.text);
            Assert.Equal("6", input.value);
            // The check is at least one rather than an exact count, so it does not depend on how
            // many times one change fires the callback.
            Assert.True(changes >= 1);

            Click(counter, "Btn_Add_10");
            // 6 plus 10 gives 16, which is still below the maximum of 20.
            Assert.Equal(16, counter.Value);
            // Less than ten below the maximum, +10 goes to the maximum.
            Click(counter, "Btn_Add_10");
            Assert.Equal(20, counter.Value);
            Click(counter, "Btn_Reduce_10");
            Click(counter, "Btn_Reduce_1");
            // 20 minus 10 gives 10, and minus 1 gives 9.
            Assert.Equal(9, counter.Value);
            Assert.Equal("9", num.text);
        }

        [Fact]
        public void TypedValuesAreClampedToTheRange()
        {
            EngineLoop.Reset();
            UIInput input;
            UILabel num;
            UICounter counter = NewCounter(out input, out num);
            counter.SetValue(3, 20);

            input.value = "12";
            Assert.Equal(12, counter.Value);
            input.value = "50";
            // Typing 50 is held at the maximum of 20, and the input is rewritten to match.
            Assert.Equal(20, counter.Value);
            Assert.Equal("20", input.value);
            input.value = "0";
            // With only a value and a maximum given, the lower bound is 1, so typing 0 becomes 1.
            Assert.Equal(1, counter.Value);
            Assert.Equal("1", input.value);
        }

        [Fact]
        public void CounterWithoutCharacterLimitStepsWithinItsRange()
        {
            EngineLoop.Reset();
            UIInput input;
            UILabel num;
            // A limit of 0, the input's default, sets no cap on the value.
            UICounter counter = NewCounter(out input, out num, 0);
            // With the extra arguments 1 and 5, one press of Btn_Add_1 takes 17 to 20 and
            // Btn_Reduce_1 takes 3 to 1, so a single press is held at both ends of the range.
            counter.SetValue(17, 20, 1, 5);
            Click(counter, "Btn_Add_1");
            Assert.Equal(20, counter.Value);
            Assert.Equal("20", num.text);
            counter.SetValue(3, 20, 1, 5);
            Click(counter, "Btn_Reduce_1");
            Assert.Equal(1, counter.Value);
            // On failure, the message lists every logged error.
            Assert.True(EngineLoop.LoggedErrors.Count == 0, string.Join("\n", EngineLoop.LoggedErrors));
        }
            [Fact]
        public void MultipleSliderShowsTheShareOfTheLayerItDrainsInto()
        {
            EngineLoop.Reset();
            GameObject go = new GameObject("HPBar");
            // The bar is built while inactive so that its sprites and layer count are in place
            // before it starts.
            go.SetActive(false);
            UISliderMultiple bar = go.AddComponent<UISliderMultiple>();
            // mBG is a non-public field of the base UIProgressBar, so it is set by reflection on
            // that type rather than on the subclass.
            typeof(UIProgressBar).GetField("mBG", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(bar, AddChild(go.transform, "BG").AddComponent<UISprite>());
            bar.mFGFirst = AddChild(go.transform, "FG1").AddComponent<UISprite>();
            bar.mFGScecond = AddChild(go.transform, "FG2").AddComponent<UISprite>();
            bar.AnimBG = AddChild(go.transform, "Anim").AddComponent<UISprite>();
            UILabel num = bar.MultipleNumLb = AddChild(go.transform, "Num").AddComponent<UILabel>();
            bar.MultipleNum = 3;
            go.SetActive(true);
            // Two frames let the bar start up and write its layer label.
            EngineLoop.Run(2);
            Assert.Equal("x3", num.text);

            // 0.6 of three layers is 80% of the second; the drop drains away, then the other sprite is on top.
            Util.SetMulSliderValue(go, 0.6f, false);
            EngineLoop.RunSeconds(1f);
            Assert.Equal("x2", num.text);
            Assert.Same(bar.mFGScecond, bar.foregroundWidget);
            // Here drawRegion.z is the fill's right edge as a fraction of the sprite; 1.8 layers
            // leaves 0.8 of the top one, checked to three places.
            Assert.Equal(0.8f, bar.foregroundWidget.drawRegion.z, 3);
            Assert.True(bar.mFGFirst.gameObject.activeSelf);
            Assert.False(bar.AnimBG.gameObject.activeSelf);

            Util.SetMulSliderValue(go, 0.2f, false);
            EngineLoop.RunSeconds(1f);
            // 0.2 of three layers is 0.6 of the first layer, so the label drops to x1 and FG2 is
            // hidden.
            Assert.Equal("x1", num.text);
            Assert.Same(bar.mFGFirst, bar.foregroundWidget);
            Assert.Equal(0.6f, bar.foregroundWidget.drawRegion.z, 3);
            Assert.False(bar.mFGScecond.gameObject.activeSelf);
        }

        [Fact]
        public void VerticalListReleasedMidCellAfterAnUpwardDragSnapsToTheNextCell()
        {
            UILoopDraggablePanel list = NewVerticalList(out GameObject go, out UIPanel panel);
            // With no drag effect, only the snapping decides where the released list comes to
            // rest.
            list.dragEffect = UILoopDraggablePanel.DragEffect.None;
            list.needConstrainToNextCell = true;
            go.SetActive(true);
            for (int i = 0; i < 10; i++)
                list.addData(i);
            // Dragged up by a cell and a half, the list is let go between its second and third cells.
            UICamera.lastHit = new RaycastHit();
            list.Press(true);
            list.MoveRelative(new Vector3(0f, 150f, 0f), false);
            // The last hit point is set before release, so the release reads the position where
            // the drag ended.
            UICamera.lastHit.point = new Vector3(0f, 150f, 0f);
            list.Press(false);
            // A drag of 150 is a cell and a half of 100; the list moves on to 200, two whole
            // cells, rather than back to 100.
            Assert.Equal(-200f, panel.clipOffset.y);
        }

        [Fact]
        public void VerticalListScrolledToAnIndexShowsThatLineAtTheTop()
        {
            UILoopDraggablePanel list = NewVerticalList(out GameObject go, out UIPanel panel);
            AddChild(go.transform, "Cell");
            // The prefab path names the Cell child that was just added under the list.
            list.PrefabPath = "Cell";
            go.SetActive(true);
            for (int i = 0; i < 10; i++)
                list.addData(i);
            EngineLoop.Run(2);
            Util.SetListScrollToIndex(go, 3);
            // Two seconds give the scroll time to finish before the offset is read.
            EngineLoop.RunSeconds(2f);
            // Index 3 at the top means three cells of 100 have scrolled past, which gives an
            // offset of -300.
            Assert.Equal(-300f, panel.clipOffset.y);
            Assert.True(EngineLoop.LoggedErrors.Count == 0, string.Join("\n", EngineLoop.LoggedErrors));
        }

        [Fact]
        public void HidingAnUnselectedTabLeavesOnlyTheNextClickedTabSelected()
        {
            EngineLoop.Reset();
            UITabBase.selectTab = null;
            UITabBase[] tabs = new UITabBase[3];
            for (int i = 0; i < tabs.Length; i++)
            {
                GameObject go = new GameObject("Tab" + i);
                tabs[i] = go.AddComponent<UITabBase>();
                tabs[i].tabNormalSprite = AddChild(go.transform, "Normal").AddComponent<UISprite>();
                tabs[i].tabSelectSprite = AddChild(go.transform, "Select").AddComponent<UISprite>();
            }
            tabs[0].DoSelect();
            // The third tab is hidden, then the second is clicked.
            tabs[2].gameObject.SetActive(false);
            tabs[1].DoSelect();
            // Selecting the second tab clears the first tab's selected sprite, even though a tab
            // was hidden in between.
            Assert.False(tabs[0].tabSelectSprite.gameObject.activeSelf);
            Assert.True(tabs[1].tabSelectSprite.gameObject.activeSelf);
        }

        [Fact]
        public void ClickingTheSelectedTabAgainKeepsItSelected()
        {
            EngineLoop.Reset();
            UITabBase.selectTab = null;
            GameObject go = new GameObject("Tab");
            UITabBase tab = go.AddComponent<UITabBase>();
            tab.tabNormalSprite = AddChild(go.transform, "Normal").AddComponent<UISprite>();
            tab.tabSelectSprite = AddChild(go.transform, "Select").AddComponent<UISprite>();
            tab.DoSelect();
            // The second call on the tab that is already selected must not toggle it off.
            tab.DoSelect();
            Assert.True(tab.tabSelectSprite.gameObject.activeSelf);
            Assert.False(tab.tabNormalSprite.gameObject.activeSelf);
        }

        [Fact]
        public void ServerPickerSelectsItsFirstTabEachTimeItOpens()
        {
            EngineLoop.Reset();
            StartScene.Build();
            // The account data is cleared so that exactly the two servers added here are listed.
            UserInfoManager.Instance.ClearData();
            for (int id = 1; id <= 2; id++)
                UserInfoManager.Instance.AddServerItem(new LoginData.ServerInfo { serverId = id, serverName = "S" + id });
            GameObject root = (GameObject)Resources.Load(StartScene.UIRootPath);
            GameObject picker = Object.Instantiate(root.transform.Find("LoginUI/UISelectServer").gameObject);
            // The picker is deactivated before its component is added, so each SetActive(true)
            // below is a fresh opening.
            picker.SetActive(false);
            picker.AddComponent<UISelectServer>();
            // Closed and opened again, the picker refills its tabs and selects the first again.
            for (int open = 0; open < 2; open++)
            {
                picker.SetActive(true);
                // Ten frames give the picker time to fill its tabs and server items.
                EngineLoop.Run(10);
                UIServerTabItem tab = picker.GetComponentInChildren<UIServerTabItem>();
                Assert.True(tab.transform.Find("SPT_Selected").gameObject.activeSelf);
                // There is one server item for each of the two servers added above.
                Assert.Equal(2, picker.GetComponentsInChildren<UIServerItem>().Length);
                picker.SetActive(false);
            }
            // Server data lives in a singleton, so it is cleared again to keep it out of other
            // tests.
            UserInfoManager.Instance.ClearData();
        }
    }
}
