/*
 * Forwards Unity lifecycle events to Lua functions assigned through its properties, skipping any
 * hook left null.
 */
using UnityEngine;
using LuaInterface;

public class LuaBehaviour : MonoBehaviour
{
    //根据需要进行Lua对象回调
    public LuaTable luaObject { get; set; }

    public LuaFunction luaAwake { get; set; }
    public LuaFunction luaStart { get; set; }
    public LuaFunction luaOnEnable { get; set; }
    public LuaFunction luaOnDisable { get; set; }
    public LuaFunction luaOnDestroy { get; set; }


    void Awake()
    {
        if (luaAwake != null)
        {
            // Awake runs as soon as the component awakes, so luaAwake must already be set by then
            // for this call to happen; it receives the GameObject, while the other hooks get no
            // arguments.
            luaAwake.Call(gameObject);
        }
    }
    // Use this for initialization
    void Start()
    {
        if (luaStart != null)
        {
            luaStart.Call();
        }
    }

    void OnEnable()
    {
        if (luaOnEnable != null)
        {
            luaOnEnable.Call();
        }
    }
    void OnDisable()
    {
        if (luaOnDisable != null)
        {
            luaOnDisable.Call();
        }
    }
    void OnDestroy()
    {
        if (luaOnDestroy != null)
        {
            luaOnDestroy.Call();
        }
    }
}
