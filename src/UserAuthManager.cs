/*
 * Scene singleton: GetInstance returns the registered component or finds one in the scene. Awake
 * registers the first instance and keeps its GameObject across scene loads.
 */
using UnityEngine;

// MonoBehaviour class 는 new 연산자를 사용하여 인스턴스 할 수 없다.
public class UserAuthManager : MonoBehaviour
{
    private static UserAuthManager _instance = null;
    public static UserAuthManager GetInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(UserAuthManager)) as UserAuthManager;
            }
            return _instance;
        }
    }

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            _instance.Init();
        }
    }

    void Init()
    {
        DontDestroyOnLoad(gameObject);
    }

    void OnEnable() { }
    
    public void Refresh() { }
}
