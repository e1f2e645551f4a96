// Stand-in for uLua's LuaInterface runtime: LuaState owns one lua_State of the real Lua 5.1
// library, reads and writes values by dotted path, makes tables and runs protected calls whose
// errors come back as LuaScriptException (with Lua's traceback).
using System;
using System.Collections.Concurrent;
using System.Text;

namespace LuaInterface
{
    public class LuaState : IDisposable
    {
        public IntPtr L;
        internal int tracebackRef = LuaDLL.LUA_REFNIL;
        internal int getpathRef = LuaDLL.LUA_REFNIL;
        internal int setpathRef = LuaDLL.LUA_REFNIL;
        ConcurrentQueue<int> unrefs = new ConcurrentQueue<int>();

        public LuaState()
        {
            L = LuaDLL.luaL_newstate();
            LuaDLL.luaL_openlibs(L);
        }

        /// <summary>
        /// Reads or writes a value by dotted path ("UIMain.transform"); reading a missing path
        /// gives null, writing below a missing table throws.
        /// </summary>
        public object this[string fullPath]
        {
            get
            {
                object[] r = CallRef(getpathRef, fullPath);
                return r.Length > 0 ? r[0] : null;
            }
            set
            {
                CallRef(setpathRef, fullPath, value);
            }
        }

        public LuaTable NewTable()
        {
            LuaDLL.lua_newtable(L);
            return new LuaTable(LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX), this);
        }

        public LuaFunction GetFunction(string fullPath)
        {
            return this[fullPath] as LuaFunction;
        }

        public object[] DoString(string chunk, string chunkName = "chunk")
        {
            return DoBuffer(Encoding.UTF8.GetBytes(chunk), chunkName);
        }

        public object[] DoBuffer(byte[] chunk, string chunkName)
        {
            int oldTop = LuaDLL.lua_gettop(L);
            PushTraceback(L);
            if (LuaDLL.luaL_loadbuffer(L, chunk, chunkName) != 0)
            {
                string msg = LuaDLL.lua_tostring(L, -1);
                LuaDLL.lua_settop(L, oldTop);
                throw new LuaScriptException(msg);
            }
            return PCall(L, 0, oldTop);
        }

        object[] CallRef(int r, params object[] args)
        {
            int oldTop = LuaDLL.lua_gettop(L);
            PushTraceback(L);
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, r);
            foreach (object o in args)
            {
                LuaScriptMgr.Push(L, o);
            }
            return PCall(L, args.Length, oldTop);
        }

        /// <summary>
        /// Pushes the message handler that a following PCall uses; also releases the references
        /// that finalizers gave back.
        /// </summary>
        internal void PushTraceback(IntPtr L)
        {
            int r;
            while (unrefs.TryDequeue(out r))
            {
                LuaDLL.luaL_unref(this.L, LuaDLL.LUA_REGISTRYINDEX, r);
            }
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, tracebackRef);
        }

        /// <summary>
        /// Calls the function below nargs arguments, with the handler PushTraceback left at
        /// oldTop + 1, and returns all its results.
        /// </summary>
        internal object[] PCall(IntPtr L, int nargs, int oldTop)
        {
            if (LuaDLL.lua_pcall(L, nargs, LuaDLL.LUA_MULTRET, oldTop + 1) != 0)
            {
                string msg = LuaDLL.lua_tostring(L, -1) ?? "error object is a " + LuaDLL.lua_type(L, -1);
                LuaDLL.lua_settop(L, oldTop);
                throw new LuaScriptException(msg);
            }
            int top = LuaDLL.lua_gettop(L);
            // no results gives null, as the game's callers expect ("or null when there is none")
            if (top - oldTop - 1 == 0)
            {
                LuaDLL.lua_settop(L, oldTop);
                return null;
            }
            object[] results = new object[top - oldTop - 1];
            for (int i = 0; i < results.Length; i++)
            {
                results[i] = LuaScriptMgr.GetVarObject(L, oldTop + 2 + i);
            }
            LuaDLL.lua_settop(L, oldTop);
            return results;
        }

        internal void QueueUnref(int r)
        {
            unrefs.Enqueue(r);
        }

        public void Close()
        {
            if (L != IntPtr.Zero)
            {
                LuaDLL.lua_close(L);
                L = IntPtr.Zero;
            }
        }

        public void Dispose()
        {
            Close();
        }
    }
}
