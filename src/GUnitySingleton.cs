using UnityEngine;

/// <summary>
/// Generic base class (Singleton Pattern) for writing a MonoBehaviour singleton without much typing.
/// Automatically creates a singleton instance of the inherited object
/// when you access the 'instance' property. 
/// Works for both dynamically added components, and placing script 
/// placed manually in inspector.
/// Example of use: 
/// public class Bootstrap : GUnitySingleton&lt;Bootstrap&gt; {
///   void Start () { Debug.LogWarning ("works!"); }
/// }
/// // to startup anywhere in your code: 
/// void Start() { var boot = Bootstrap.instance; }
/// </summary>
public abstract class GUnitySingleton<T> : MonoBehaviour 
    where T : GUnitySingleton<T>
{
    static T m_Instance;
    static bool s_isShuttingDown = false;

    protected GUnitySingleton() {  }

    public static T instance
    {
        get
        {
            // After quit this returns null instead of building a new object while the scene is
            // torn down.
            if (s_isShuttingDown)
            {
                return null;
            }

            if (m_Instance == null)
            {
                // A component already in the scene is reused before a new GameObject is created.
                m_Instance = FindObjectOfType(typeof(T)) as T;

                if (m_Instance == null)
                {
					// 이렇게 생성하면 attatch를 추가할 수 없다. 그래서 Empty GameObject로 만들고 Attach 시킨후 
					// Init에서 해주면 된다.
					m_Instance = new GameObject("Temp Instance of " + typeof(T).ToString(), typeof(T))
                    .GetComponent<T>();
                }
                else
                {
                    // Init runs once for whichever path first assigns m_Instance, either here or in
                    // Awake.
                    m_Instance.Init();
                }
            }

            return m_Instance;
        }
    }
    
    void Awake()
    {
        // A later instance's Awake leaves the existing one in place and skips Init.
        if (m_Instance == null)
        {
            m_Instance = this as T;
            m_Instance.Init();
        }
    }

    protected virtual void Init()
    {
    }

    void OnApplicationQuit()
    {
        m_Instance = null;
        // The flag is never reset, so instance stays null for the rest of the run.
        s_isShuttingDown = true;
    }
}
