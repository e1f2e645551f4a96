/*
 * Binds a GameObject to a Lua object built by the Lua function ClassTypeManager.New from
 * LuaObjectName, then forwards Unity lifecycle events to it by name through
 * ClassTypeManager.Invoke.
 */
using UnityEngine;
using LuaInterface;

[AddComponentMenu("LuaGameObject")]
public class LuaGameObject : MonoBehaviour
{
    public string LuaObjectName = string.Empty;

    public LuaTable LuaObject { get; set; }

    public string ObjectName
    {
        get { return LuaObjectName; }
        set
        {
            LuaObjectName = value;
            // Each non-empty assignment builds a new Lua object; an empty name keeps the previous
            // LuaObject, and a null or empty result also leaves it unchanged.
            if (!string.IsNullOrEmpty(LuaObjectName))
            {
                object[] result = LuaScriptMgr.Instance.CallLuaFunction("ClassTypeManager.New", new object[] { LuaObjectName, gameObject });
                if (result != null && result.Length > 0)
                {
                    LuaObject = (LuaTable)result[0];
                }
            }
        }
    }

    void Awake()
    {
        if (!string.IsNullOrEmpty(LuaObjectName))
        {
            object[] result = LuaScriptMgr.Instance.CallLuaFunction("ClassTypeManager.New", LuaObjectName, gameObject);
            if (result != null && result.Length > 0)
            {
                LuaObject = (LuaTable)result[0];
            }
        }
    }

    void Start()
    {
        Invoke("Start");
    }

    void OnEnable()
    {
        Invoke("OnEnable");
    }

    void OnDisable()
    {
        Invoke("OnDisable");
    }

    void OnDestroy()
    {
        Invoke("OnDestroy");
    }

    void OnLevelWasLoaded()
    {
        Invoke("OnLevelWasLoaded");
    }

    public void Invoke(string func)
    {
        // Events that arrive before a Lua object exists, or after creation returned nothing, are
        // dropped.
        if (LuaObject != null)
        {
            Util.CallMethod("ClassTypeManager", "Invoke", LuaObject, func);
        }
    }
}
