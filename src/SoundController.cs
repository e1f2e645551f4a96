/*
 * Forwards sound requests to Lua functions named SoundController.<method> through LuaScriptMgr and
 * discards their results; SetSound runs once in Start. The static _instance points at the
 * component most recently woken or enabled.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    public static SoundController _instance;

    public SoundController()
	{
	}

	void Awake()
	{		
		_instance = this;
	}

    void OnEnable()
    {
        _instance = this;
    }

    /// <summary>
    /// Returns the first value from the Lua call, or null when no array comes back; an empty array
    /// throws IndexOutOfRangeException.
    /// </summary>
    private object CallLuaFunc(string name, params object[] args)
    {        
        object[] os = LuaScriptMgr.Instance.CallLuaFunction(name, args);
        if (os != null)
        {
            return os[0];
        }
        return null;
    }

    public void Get(string ObName, string AniName = null, int AniNumber = 0)
    {
        CallLuaFunc("SoundController.Get", new object[] { ObName, AniName, AniNumber });
    }

    /// <summary>
    /// Always passes 0 as the third argument, the slot that Get fills with AniNumber.
    /// </summary>
    public void Preload(string ObName, string AniName)
    {
        CallLuaFunc("SoundController.Preload", new object[] { ObName, AniName, 0 });
    }

    public void GetEvent(string ObName, string AniName)
    {
        CallLuaFunc("SoundController.GetEvent", new object[] { ObName, AniName });
    }

    void Start()
    {        
        SetSound();
    }

    public void GameBgmStart(bool fast = false)
    {
        CallLuaFunc("SoundController.GameBgmStart");
    }

    public void StartBossSound()
    {
        CallLuaFunc("SoundController.StartBossSound");
    }

    public void BossBattleBGM()
    {
        CallLuaFunc("SoundController.BossBattleBGM");
    }

    public void BgmOff()
    {
        CallLuaFunc("SoundController.BgmOff");
    }

    public void SetSound()
    {
        CallLuaFunc("SoundController.SetSound");
    }
}
