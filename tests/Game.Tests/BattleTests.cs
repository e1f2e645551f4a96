using BehaviorDesigner.Runtime;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Items on the engine's frame loop.
    public class BattleTests
    {
        static ItemObject NewItem(int validTime, int warningTime)
        {
            Resources.NewPrefab("AI/Prefabs/AIItem", typeof(BehaviorTree));
            GameObject go = new GameObject("Item");
            new GameObject("Center").transform.parent = go.transform;
            go.AddComponent<HeroController>();
            ItemObject item = go.AddComponent<ItemObject>();
            MSItemInfo res = new MSItemInfo();
            res.ValidTime = validTime;
            res.WarningTime = warningTime;
            res.SkeletonAnimationPath = "Coin";
            res.TriggerColliderCenter = "0/10/0";
            res.TriggerColliderBoxSize = "20/20/0";
            ItemInfo info = new ItemInfo();
            info.Init(res, 5);
            item.Init(info);
            return item;
        }

        [Fact]
        public void ItemStandAndWarningShareItsValidTime()
        {
            EngineLoop.Reset();
            AttrDataTable.Clear();
            AttrDataTable.Load("ID,HP\r\n1,1\r\n");
            // {valid, warning} -> stand (WarningEndTime) then warning (WarningTime); no warning in
            // range makes the whole valid time the warning.
            foreach (int[] c in new[] { new[] { 10, 3, 7, 3 }, new[] { 10, 0, 0, 10 }, new[] { 10, 15, 0, 10 } })
            {
                ItemObject item = NewItem(c[0], c[1]);
                Assert.Equal(c[2], item.WarningEndTime());
                Assert.Equal(c[3], item.WarningTime());
            }
            AttrDataTable.Clear();
        }
    }
}
