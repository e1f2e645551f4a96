using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Registry of the game's managers by name ("LuaScriptMgr", "GameManager", "TimeManager",
/// "NetworkManager"). Component managers are added to the GameObject registered as "GameManager".
/// </summary>
public class GFacade
{
    private static GFacade s_instance;
    private Dictionary<string, object> m_managers = new Dictionary<string, object>();

    public static GFacade Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = new GFacade();
            }
            return s_instance;
        }
    }

    /// <summary>
    /// A manager registered again under the same name replaces the old one.
    /// </summary>
    public void AddManager(string _name, object _manager)
    {
        m_managers[_name] = _manager;
    }

    /// <summary>
    /// Adds the component to the "GameManager" object (created and kept across scenes if nothing
    /// is registered under that name) and registers it. An existing manager of the name is kept.
    /// </summary>
    public T AddManager<T>(string _name) where T : Component
    {
        T manager = GetManager<T>(_name);
        if (manager != null)
        {
            return manager;
        }

        Component owner = GetManager<Component>("GameManager");
        GameObject go = owner != null ? owner.gameObject : null;
        if (go == null)
        {
            go = new GameObject("GameManager");
            Object.DontDestroyOnLoad(go);
        }
        manager = go.AddComponent<T>();
        AddManager(_name, manager);
        return manager;
    }

    /// <summary>
    /// The manager registered under the name, or null when there is none or it has another type.
    /// </summary>
    public T GetManager<T>(string _name) where T : class
    {
        object manager;
        if (!m_managers.TryGetValue(_name, out manager))
        {
            return null;
        }
        return manager as T;
    }
}
