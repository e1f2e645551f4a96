// Stand-in for uLua's LuaInterface runtime: the C# handles on Lua values. A LuaTable or LuaFunction
// holds a reference in the Lua registry of its LuaState; Dispose (or the finalizer, through a queue
// the state empties on its own thread) releases it.
using System;
using System.Collections;
using System.Collections.Generic;

namespace LuaInterface
{
    /// <summary>
    /// Thrown by LuaDLL.luaL_error and by calls into Lua that fail; the message is Lua's.
    /// </summary>
    public class LuaScriptException : Exception
    {
        public LuaScriptException(string message) : base(message)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }

    public abstract class LuaBase : IDisposable
    {
        protected int reference;
        protected LuaState lua;

        protected LuaBase(LuaState state, int r)
        {
            lua = state;
            reference = r;
        }

        ~LuaBase()
        {
            if (reference != LuaDLL.LUA_REFNIL && lua != null) lua.QueueUnref(reference);
        }

        public void Dispose()
        {
            if (reference != LuaDLL.LUA_REFNIL && lua != null && lua.L != IntPtr.Zero)
            {
                LuaDLL.luaL_unref(lua.L, LuaDLL.LUA_REGISTRYINDEX, reference);
            }
            reference = LuaDLL.LUA_REFNIL;
            GC.SuppressFinalize(this);
        }

        public int GetReference()
        {
            return reference;
        }

        /// <summary>
        /// Pushes the value on the given stack (any thread of the same state).
        /// </summary>
        public void push(IntPtr L)
        {
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, reference);
        }

        public override bool Equals(object o)
        {
            LuaBase other = o as LuaBase;
            if (other == null || other.lua != lua) return false;
            IntPtr L = lua.L;
            push(L);
            other.push(L);
            bool same = LuaDLL.lua_rawequal(L, -1, -2) != 0;
            LuaDLL.lua_pop(L, 2);
            return same;
        }

        public override int GetHashCode()
        {
            return reference;
        }
    }

    public class LuaFunction : LuaBase
    {
        public LuaFunction(int reference, LuaState state) : base(state, reference)
        {
        }

        /// <summary>
        /// Calls the function; the results come back converted as LuaScriptMgr.GetVarObject does
        /// (numbers as double). A Lua error is thrown as LuaScriptException.
        /// </summary>
        public object[] Call(params object[] args)
        {
            IntPtr L = lua.L;
            int oldTop = LuaDLL.lua_gettop(L);
            lua.PushTraceback(L);
            push(L);
            int n = args == null ? 0 : args.Length;
            LuaDLL.lua_checkstack(L, n + 2);
            for (int i = 0; i < n; i++)
            {
                LuaScriptMgr.Push(L, args[i]);
            }
            return lua.PCall(L, n, oldTop);
        }

        /// <summary>
        /// For a call whose arguments the caller pushes itself: BeginPCall pushes the function
        /// and gives the old top, PCall(top, nargs) runs it (a Lua error throws), EndPCall(top)
        /// drops the results.
        /// </summary>
        public int BeginPCall()
        {
            IntPtr L = lua.L;
            int oldTop = LuaDLL.lua_gettop(L);
            lua.PushTraceback(L);
            push(L);
            return oldTop;
        }

        public void PCall(int oldTop, int args)
        {
            IntPtr L = lua.L;
            if (LuaDLL.lua_pcall(L, args, LuaDLL.LUA_MULTRET, oldTop + 1) != 0)
            {
                string msg = LuaDLL.lua_tostring(L, -1);
                LuaDLL.lua_settop(L, oldTop);
                throw new LuaScriptException(msg);
            }
        }

        public void EndPCall(int oldTop)
        {
            LuaDLL.lua_settop(lua.L, oldTop);
        }

        public override string ToString()
        {
            return "function";
        }
    }

    public class LuaTable : LuaBase, IEnumerable
    {
        public LuaTable(int reference, LuaState state) : base(state, reference)
        {
        }

        public object this[string key]
        {
            get { return GetField(key); }
            set { SetField(key, value); }
        }

        public object this[int key]
        {
            get { return GetField(key); }
            set { SetField(key, value); }
        }

        public void Set(string key, object value)
        {
            SetField(key, value);
        }

        object GetField(object key)
        {
            IntPtr L = lua.L;
            push(L);
            LuaScriptMgr.Push(L, key);
            LuaDLL.lua_rawget(L, -2);
            object o = LuaScriptMgr.GetVarObject(L, -1);
            LuaDLL.lua_pop(L, 2);
            return o;
        }

        void SetField(object key, object value)
        {
            IntPtr L = lua.L;
            push(L);
            LuaScriptMgr.Push(L, key);
            LuaScriptMgr.Push(L, value);
            LuaDLL.lua_rawset(L, -3);
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// The number of entries, keyed by anything (not only the array part).
        /// </summary>
        public int Count
        {
            get
            {
                IntPtr L = lua.L;
                int n = 0;
                push(L);
                LuaDLL.lua_pushnil(L);
                while (LuaDLL.lua_next(L, -2) != 0)
                {
                    n++;
                    LuaDLL.lua_pop(L, 1);
                }
                LuaDLL.lua_pop(L, 1);
                return n;
            }
        }

        /// <summary>
        /// A snapshot of the entries in Lua's traversal order.
        /// </summary>
        public IDictionaryEnumerator GetEnumerator()
        {
            IntPtr L = lua.L;
            List<DictionaryEntry> entries = new List<DictionaryEntry>();
            push(L);
            LuaDLL.lua_pushnil(L);
            while (LuaDLL.lua_next(L, -2) != 0)
            {
                entries.Add(new DictionaryEntry(LuaScriptMgr.GetVarObject(L, -2), LuaScriptMgr.GetVarObject(L, -1)));
                LuaDLL.lua_pop(L, 1);
            }
            LuaDLL.lua_pop(L, 1);
            return new Enumerator(entries);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override string ToString()
        {
            return "table";
        }

        class Enumerator : IDictionaryEnumerator
        {
            List<DictionaryEntry> entries;
            int index = -1;

            public Enumerator(List<DictionaryEntry> list)
            {
                entries = list;
            }

            public DictionaryEntry Entry { get { return entries[index]; } }
            public object Key { get { return entries[index].Key; } }
            public object Value { get { return entries[index].Value; } }
            public object Current { get { return entries[index]; } }

            public bool MoveNext()
            {
                return ++index < entries.Count;
            }

            public void Reset()
            {
                index = -1;
            }
        }
    }
}
