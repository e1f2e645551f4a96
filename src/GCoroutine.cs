/*
 * Provides a lazily created singleton component that survives scene loads, hosted on a GameObject
 * named by GCOROUTINE_STR.
 */
using UnityEngine;

public class GCoroutine : MonoBehaviour 
{
    private const string GCOROUTINE_STR = "GCoroutine";

    private static GCoroutine instance = null; 
 
    public static GCoroutine GetInstance
    {
        get 
        { 
            // Lookup order is the cached instance, then an object found by name (adding the
            // component if it lacks one), and only then a new object.
            if(null == instance)
            {
                GameObject go = GameObject.Find(GCOROUTINE_STR);
                if (null == go)
                {
                    go = new GameObject(GCOROUTINE_STR);
                    instance = go.AddComponent<GCoroutine>();
                }
                else
                {
                    instance = go.GetComponent<GCoroutine>();
                    if(null == instance)
                        instance = go.AddComponent<GCoroutine>();
                }
            
            }
            return instance;
        }
    }

    private GCallback callBack;

    protected void Awake()
    {
        // Keeps the host alive across scene loads so the cached static reference stays valid.
        DontDestroyOnLoad(gameObject);
    }
}
