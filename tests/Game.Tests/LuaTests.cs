/*
 * Exercises the Lua bridge end to end: each test resets EngineLoop, creates a LuaScriptMgr, runs
 * Lua source through DoString and checks the values it returns, then destroys the manager in a
 * finally block so a failing assertion does not leave a live Lua state for the next test. Tests
 * that use ViewEvent, the battle, BundleLoader or LuaGameObject call Start before running any
 * script. Some tests hand C# objects such as spawners, grids and components to Lua callbacks, or
 * call Lua functions back from C#. DoString returns the script's results as an object array, and
 * Lua numbers arrive as doubles, which is why expectations such as 7.0 are written as doubles.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Scripts run through LuaScriptMgr on a real Lua 5.1; wraps are bound by LuaBinder on first use.
    public class LuaTests
    {
        [Fact]
        public void ScriptCreatesWrappedObjectCallsMethodAndReadsFields()
        {
            EngineLoop.Reset();
            var mgr = new LuaScriptMgr();
            try
            {
                // ShallowCopy has to return a distinct object: writing 9 to the copy leaves the
                // original at 7, the Name set before copying carries over, and c ~= w is true
                // because the two are different objects.
                object[] r = mgr.DoString(@"
                    local w = MSWeaponInfo.New()
                    w.WeaponIndex = 7
                    w.Name = 'Rifle'
                    local c = w:ShallowCopy()
                    c.WeaponIndex = 9
                    return w.WeaponIndex, c.WeaponIndex, c.Name, c ~= w");
                // Integers written from Lua come back as doubles, so the 7 assigned in the script
                // is compared as 7.0.
                Assert.Equal(new object[] { 7.0, 9.0, "Rifle", true }, r);
            }
            finally
            {
                mgr.Destroy();
            }
        }

        [Fact]
        public void WrongArgumentCountIsALuaErrorForPcall()
        {
            EngineLoop.Reset();
            var mgr = new LuaScriptMgr();
            try
            {
                // pcall turns a wrong argument count into a false status plus a message instead of
                // aborting DoString; the last call, w:ShallowCopy() with the right arguments,
                // shows the wrapper still works after the failed calls.
                object[] r = mgr.DoString(@"
                    local w = MSWeaponInfo.New()
                    local ok1, e1 = pcall(w.ShallowCopy, w, 1)
                    local ok2, e2 = pcall(MSWeaponInfo.New, 1)
                    return ok1, e1, ok2, e2, w:ShallowCopy() ~= nil");
                Assert.Equal(false, r[0]);
                // Only a fragment of each message is fixed: the method error mentions arguments,
                // and the constructor error names MSWeaponInfo.New.
                Assert.Contains("arguments", (string)r[1]);
                Assert.Equal(false, r[2]);
                Assert.Contains("MSWeaponInfo.New", (string)r[3]);
                Assert.Equal(true, r[4]);
            }
            finally
            {
                mgr.Destroy();
            }
        }
            [Fact]
        public void EveryNameOfLuaBindersSwitchBindsOnFirstUseOfItsGlobal()
        {
            EngineLoop.Reset();
            // The case labels are the "XWrap" strings Bind's body loads (ldstr, 0x72 + a 0x70 string token).
            MethodInfo bind = typeof(LuaBinder).GetMethod("Bind");
            // GetILAsByteArray gives the raw body of LuaBinder.Bind; the loop reads the four bytes
            // after each matching opcode as a little-endian metadata token and resolves it to the
            // string it loads.
            byte[] il = bind.GetMethodBody().GetILAsByteArray();
            var names = new List<string>();
            // The bound i + 4 < il.Length keeps the four-byte token read by BitConverter.ToInt32
            // inside the array.
            for (int i = 0; i + 4 < il.Length; i++)
            {
                if (il[i] != 0x72 || il[i + 4] != 0x70) continue;
                string s = bind.Module.ResolveString(BitConverter.ToInt32(il, i + 1));
                // Only strings longer than four characters that end in Wrap are kept, with the
                // suffix cut off: "Spine_AnimationWrap" becomes "Spine_Animation".
                if (s.Length > 4 && s.EndsWith("Wrap")) names.Add(s.Substring(0, s.Length - 4));
            }
            // Checking one known name keeps the loop below from passing vacuously if the scan
            // finds nothing.
            Assert.Contains("Spine_Animation", names);
            var mgr = new LuaScriptMgr();
            var failed = new List<string>();
            try
            {
                foreach (string name in names)
                {
                    // Spine_Animation is the global Spine.Animation; a bound class holds GetClassType, an enum IntToEnum.
                    object[] r = mgr.DoString("local ok, v = pcall(function() return " + name.Replace('_', '.') + " end) " +
                        "if not ok then return v end if type(v) ~= 'table' or (v.GetClassType or v.IntToEnum) == nil then return 'not bound' end");
                    // The chunk returns nothing on success, so any non-nil first value is either
                    // the pcall error or 'not bound'; it is recorded with the name so one run
                    // lists every failure.
                    if (r != null && r.Length > 0 && r[0] != null) failed.Add(name + ": " + r[0]);
                }
            }
            finally
            {
                mgr.Destroy();
            }
            // Asserting after the loop and after Destroy reports all unbound names at once.
            Assert.Empty(failed);
        }

        [Fact]
        public void StringWrapActsOnLuaStringsAndEnumValuesReachEnumWrap()
        {
            EngineLoop.Reset();
            var mgr = new LuaScriptMgr();
            try
            {
                // pcall(GameObject.Find, {}) passes a table where a string is expected; string
                // methods are called on plain Lua strings, Split takes a table of character codes
                // and # counts the two pieces of 'a,b', and KeyCode.Space is an enum value whose
                // ToString gives its name.
                object[] r = mgr.DoString(@"
                    local ok, e = pcall(GameObject.Find, {})
                    return string.IsNullOrEmpty(''), ('abc'):EndsWith('c'), #('a,b'):Split({44}),
                        KeyCode.Space:ToString(), e");
                // r[..4] compares the four direct results; the error string is checked on its own
                // since only part of it is fixed.
                Assert.Equal(new object[] { true, true, 2.0, "Space" }, r[..4]);
                Assert.Contains("got table", (string)r[4]);
            }
            finally
            {
                mgr.Destroy();
            }
        }

        [Fact]
        public void ViewEventHandsTheCSharpEventsValueToItsLuaListenersUntilRemoved()
        {
            EngineLoop.Reset();
            var mgr = new LuaScriptMgr();
            try
            {
                mgr.Start();
                // Two listeners share the event: onAmmo records each value it is handed, and the
                // anonymous one only counts its calls.
                mgr.DoString(@"heard = {}
                    function onAmmo(n) table.insert(heard, n) end
                    ViewEvent.AddListener('WeaponBulletNumChange', onAmmo)
                    ViewEvent.AddListener('WeaponBulletNumChange', function(n) heard.other = (heard.other or 0) + 1 end)");
                // The battle's vehicle changes: the ammo shown goes back to 0.
                Battle.Instance.CurSlug = null;
                // Removing by the same function reference drops only onAmmo; the anonymous
                // listener stays registered for the second change.
                mgr.DoString("ViewEvent.RemoveListener('WeaponBulletNumChange', onAmmo)");
                Battle.Instance.CurSlug = null;
                // Expected after two changes: heard holds one entry, the 0 from the first change,
                // and the other listener was called twice.
                Assert.Equal(new object[] { 1.0, 0.0, 2.0 }, mgr.DoString("return #heard, heard[1], heard.other"));
            }
            finally
            {
                mgr.Destroy();
            }
        }

        [Fact]
        public void WaveChangeListenerRemovedByTheScriptIsNoLongerCalled()
        {
            EngineLoop.Reset();
            var mgr = new LuaScriptMgr();
            try
            {
                // The spawner is given an empty enemy index list and a trigger box before the
                // script registers on it and DelaySp is called.
                SpawnType spawner = new GameObject("SpawnType").AddComponent<SpawnType>();
                spawner.SpawnEnemyIndex = new int[0];
                spawner.TriggerBox = new GameObject("TriggerBox");
                // The chunk returns a function, so registration runs from C# through Call with the
                // spawner as its argument: onWave is registered for 1 and 2, then removed for 1
                // only.
                var listen = (LuaInterface.LuaFunction)mgr.DoString(@"heard = {}
                    function onWave(n) table.insert(heard, n) end
                    return function(s)
                        Util.RegisterDelegateWaveChange(s, onWave, 1)
                        Util.RegisterDelegateWaveChange(s, onWave, 2)
                        Util.RemoveDelegateWaveChange(s, onWave, 1)
                    end")[0];
                listen.Call(spawner);
                // After DelaySp, heard holds exactly one value, 2, so only the registration left
                // under 2 was called.
                spawner.DelaySp();
                Assert.Equal(new object[] { 1.0, 2.0 }, mgr.DoString("return #heard, heard[1]"));
            }
            finally
            {
                mgr.Destroy();
            }
        }

        [Fact]
        public void LuaGameObjectMakesAnInstanceOfItsLuaClassAndCallsItsMethodsByName()
        {
            EngineLoop.Reset();
            var mgr = new LuaScriptMgr();
            // The manager is registered under its name with GFacade so C# code that looks it up
            // finds this instance; it is unregistered again in finally.
            GFacade.Instance.AddManager("LuaScriptMgr", mgr);
            try
            {
                mgr.Start();
                mgr.DoString(@"GamePlay = {}
                    function GamePlay:Start() self.started = self.gameObject.name end
                    function GamePlay:OnEnemyDamaged(id, hp, tag) self.damaged = tag .. ' ' .. id .. ' ' .. hp end");
                GameObject go = new GameObject("LuaGamePlay");
                // The object is kept inactive while the component is added so LuaObjectName is set
                // before the component wakes; activating it and running one frame lets it create
                // the Lua instance and call its Start.
                go.SetActive(false);
                LuaGameObject luaObject = go.AddComponent<LuaGameObject>();
                luaObject.LuaObjectName = "GamePlay";
                go.SetActive(true);
                EngineLoop.Run(1);
                // started holds the GameObject's name, so the instance was given gameObject and
                // its Lua Start ran.
                Assert.Equal("LuaGamePlay", luaObject.LuaObject["started"]);
                // As ActionDamage tells the crusade's game play of a hit.
                Util.CallMethod("ClassTypeManager", "Invoke", new object[] { luaObject.LuaObject, "OnEnemyDamaged", 7, 120f, "Enemy" });
                // Arguments arrive in order as id, hp, tag and are concatenated as tag, id, hp;
                // Lua prints the float 120f as 120, giving 'Enemy 7 120'.
                Assert.Equal("Enemy 7 120", luaObject.LuaObject["damaged"]);
                Assert.Empty(EngineLoop.LoggedErrors);
            }
            finally
            {
                GFacade.Instance.AddManager("LuaScriptMgr", null);
                mgr.Destroy();
            }
        }

        [Fact]
        public void AssistantsThatASkinsBuffCallsUpAreCollectedForLoading()
        {
            EngineLoop.Reset();
            var mgr = new LuaScriptMgr();
            try
            {
                mgr.Start();
                BuffTable.Clear();
                AssistantTable.Clear();
                // Buff 5's action CallAssistant 7 100 5000 names assistant 7, which the assistant
                // table defines as Dog.
                BuffTable.Load("ID,Name,DurationString,IntervalString,HaloRangeString,BuffActions\r\n5,Call,1000,,,CallAssistant 7 100 5000\r\n");
                AssistantTable.Load("ID,Name\r\n7,Dog\r\n");
                Util.LoadAssistantByBuffId(5);
                // Assert.Same checks identity: BundleLoader.assistants[7] must be the very
                // AssistantTable row, not an equal copy.
                Assert.Same(AssistantTable.Get(7), mgr.DoString("return BundleLoader.assistants[7]")[0]);
            }
            finally
            {
                // Both tables are cleared again so these rows cannot reach later tests.
                BuffTable.Clear();
                AssistantTable.Clear();
                mgr.Destroy();
            }
        }

        [Fact]
        public void GridSortsItsChildrenWithALuaComparator()
        {
            EngineLoop.Reset();
            var mgr = new LuaScriptMgr();
            try
            {
                UIGrid grid = new GameObject("Grid").AddComponent<UIGrid>();
                // Children are attached in the order b, c, a, so a correct sort must reorder them.
                foreach (string name in new[] { "b", "c", "a" }) new GameObject(name).transform.parent = grid.transform;
                // The comparator returns -1, 1 or 0 by comparing the two objects' names.
                var byName = (LuaInterface.LuaFunction)mgr.DoString(@"return function(a, b)
                    if a.name < b.name then return -1 elseif a.name > b.name then return 1 end return 0 end")[0];
                Util.SetGridSortDelegate(grid.gameObject, byName);
                // After SetGridSortDelegate, GetChildList yields the children in the comparator's
                // order.
                Assert.Equal(new[] { "a", "b", "c" }, grid.GetChildList().ConvertAll(t => t.name));
            }
            finally
            {
                mgr.Destroy();
            }
        }
    }
}
