using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Issue 7: scripts run through LuaScriptMgr on a real Lua 5.1; wraps are bound by LuaBinder on first use.
    public class LuaTests
    {
        [Fact]
        public void ScriptCreatesWrappedObjectCallsMethodAndReadsFields()
        {
            EngineLoop.Reset();
            var mgr = new LuaScriptMgr();
            try
            {
                object[] r = mgr.DoString(@"
                    local w = MSWeaponInfo.New()
                    w.WeaponIndex = 7
                    w.Name = 'Rifle'
                    local c = w:ShallowCopy()
                    c.WeaponIndex = 9
                    return w.WeaponIndex, c.WeaponIndex, c.Name, c ~= w");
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
                object[] r = mgr.DoString(@"
                    local w = MSWeaponInfo.New()
                    local ok1, e1 = pcall(w.ShallowCopy, w, 1)
                    local ok2, e2 = pcall(MSWeaponInfo.New, 1)
                    return ok1, e1, ok2, e2, w:ShallowCopy() ~= nil");
                Assert.Equal(false, r[0]);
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
    }
}
