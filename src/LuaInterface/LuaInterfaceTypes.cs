/*
 * Interop types for a Lua binding. Delegates take a raw state pointer, and ExtractValue also takes
 * a stack position. The structs describe a bound class with its return types, a method argument's
 * extraction, and the progress of a chunk reader.
 */
using System;
using System.Runtime.InteropServices;

namespace LuaInterface
{
    internal delegate object ExtractValue(IntPtr luaState, int stackPos);

    public interface ILuaGeneratedType
    {
        LuaTable __luaInterface_getLuaTable();
    }

    /// <summary>
    /// The Cdecl attribute makes a marshaled pointer to this delegate use the C calling convention.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int LuaCSFunction(IntPtr luaState);

    public delegate string LuaChunkReader(IntPtr luaState, ref ReaderInfo data, ref uint size);

    internal struct LuaClassType
    {
        public Type klass;
        /// <summary>
        /// returnTypes is jagged: one Type array per entry, and entries may differ in length.
        /// </summary>
        public Type[][] returnTypes;
    }

    public delegate int LuaFunctionCallback(IntPtr luaState);

    /// <summary>
    /// Numbering starts at 1, so default(LuaThreadStatus) matches no member.
    /// </summary>
    public enum LuaThreadStatus
    {
        LUA_YIELD = 1,
        LUA_ERRRUN = 2,
        LUA_ERRSYNTAX = 3,
        LUA_ERRMEM = 4,
        LUA_ERRERR = 5,
    }

    internal struct MethodArgs
    {
        public int index;
        public ExtractValue extractValue;
        /// <summary>
        /// isParamsArray and paramsArrayType go together; the type is only meaningful when the flag
        /// is set.
        /// </summary>
        public bool isParamsArray;
        public Type paramsArrayType;
    }

    public delegate byte[] ReadLuaFile(string name);

    public struct ReaderInfo
    {
        public string chunkData;
        public bool finished;
    }
}
