/*
 * Base for components whose Unity lifecycle calls are forwarded to Lua functions named after the
 * GameObject. A static initialize flag shared by all instances gates forwarding, and CallMethod
 * returns null until the flag is set. The facade and LuaScriptMgr are looked up lazily and cached
 * per instance.
 */
using UnityEngine;

public class GLuaBehaviour : MonoBehaviour {
    protected static bool initialize = false;

	public static bool Initialize
	{
		get{return initialize;}
	}

	protected void Awake() 
	{
        if (initialize == true)
        {
            CallMethod("Awake", gameObject);
        }
	}

	/// <summary>
	/// Publishes transform and gameObject as Lua globals keyed "&lt;name&gt;.transform" and
	/// "&lt;name&gt;.gameObject". bInited is set afterwards, so the OnEnable that Unity runs before
	/// the first Start is not forwarded.
	/// </summary>
	protected void Start() 
	{
        if (LuaManager != null && initialize == true)
        {
			LuaInterface.LuaState lua = LuaManager.lua;
			lua[name + ".transform"] = transform;
			lua[name + ".gameObject"] = gameObject;
        }
		CallMethod("Start");
        bInited = true;
	}

    protected void OnEnable()
    {
        if (bInited)
            CallMethod("OnEnable");
    }

	protected void OnDisable()
	{
        CallMethod("OnDisable");
	}

    protected void OnDestroy()
    {
        if (LuaManager.lua != null)
        {
            CallMethod("OnDestroy");
        }
        // Dropping the cached manager makes a later access fetch it from the facade again.
        LuaManager = null;
    }

    protected void Update() 
	{
        CallMethod("Update");
	}

    /// <summary>
    /// Derived classes override this to target a fixed Lua module instead of the GameObject name.
    /// </summary>
    protected virtual object[] CallMethod(string func, params object[] args)
    {
        if (initialize == false)
        {
            return null;
        }
		return Util.CallMethod(name, func, args);	
	}
    private GFacade m_Facade;
    protected GFacade facade
    {
        get
        {
            if (m_Facade == null)
            {
                m_Facade = GFacade.Instance;
            }
            return m_Facade;
        }
    }
	private LuaScriptMgr	m_LuaMgr;
    protected LuaScriptMgr LuaManager
    {
        get
        {
            if (m_LuaMgr == null)
            {
                m_LuaMgr = facade.GetManager<LuaScriptMgr>("LuaScriptMgr");
            }
            return m_LuaMgr;
        }
        set
        {
            m_LuaMgr = value;
        }
    }
    private GTimerManager m_TimerMgr;
    protected GTimerManager TimerManger
    {
        get
        {
            if (m_TimerMgr == null)
                m_TimerMgr = facade.GetManager<GTimerManager>("TimeManager");
            return m_TimerMgr;
        }
    }
    protected bool bInited = false;
}
