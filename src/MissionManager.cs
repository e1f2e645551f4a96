/*
 * Tracks one mission's outcome and play time, using messenger events and a per-frame defeat check.
 * OnEnable subscribes to the mission messages and starts polling for the hero; OnDisable removes
 * the same listeners. Update asks InstanceManager whether the fight is lost and, the first time it
 * is, schedules MissionFailed two seconds later. A clear and a failure each end with an EndGame
 * broadcast to both the C# messenger and Lua. A clear is ignored once a loss has been detected,
 * and MissionFailed shows nothing once the mission is cleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class MissionManager : MonoBehaviour 
{
	public static MissionManager		_instance;
	
	public bool                        isMissionClear;
	

	MSGameObject						m_hero = null;
	bool								m_isMissionFailed;
	
	float								m_playTime;
	private bool                        m_timeCountController = false;
    private bool allDead = false;

    private int integral = 0;

	private void Awake()
	{
		// The last instance to wake becomes _instance. integral resets only here, not on
		// re-enable.
		_instance = this;
		integral = 0;
	}

	void OnEnable () 
	{				
		GMessenger.AddListener("MissionStart",new GCallback(MissionStart));
		GMessenger.AddListener("MissionClear",new GCallback(MissionClear));
		GMessenger.AddListener("MissionFailed",new GCallback(MissionFailed));
        GMessenger<int>.AddListener("MissionIntegral", OnMissionIntegral);		
		StartCoroutine( StartFindHero() );							
		
		m_isMissionFailed = false;
	}

	void OnDisable()
	{
		// Removal passes newly built GCallback wrappers; C# delegates with the same target and
		// method compare equal.
		GMessenger.RemoveListener("MissionStart",new GCallback(MissionStart));
		GMessenger.RemoveListener("MissionClear",new GCallback(MissionClear));
		GMessenger.RemoveListener("MissionFailed",new GCallback(MissionFailed));
        GMessenger<int>.RemoveListener("MissionIntegral", OnMissionIntegral);
	}

	IEnumerator StartFindHero()
	{
		// Polls once per frame until CharacterManager's list holds an object tagged Hero; after
		// that, m_hero is cached.
		while( FindHero() == false )
			yield return null;
	}
	
	bool FindHero()
	{
		if( m_hero == null )
		{
			m_hero = CharacterManager.Instance.CharacterList.Find(delegate(MSGameObject rhs)
			                                                      {
				return rhs.CompareTag("Hero");
			}
			                                                      );
			if(m_hero == null)
				return false;
		}
		return true;
	}	

	void Start()
	{
	}

    void MissionStart()
    {
        LuaScriptMgr.Instance.CallLuaFunction("InstanceDataManager.showMissionStart", new object[] { 0 });
        StartPlayTime();
    }

	public void StartPlayTime()
	{
		m_timeCountController = true;
	}

	public void StopPlayTime()
	{
		m_timeCountController = false;
	}

	public void TimerStart()
	{
		Timer._instance.TimeStart();
	}

    /// <summary>
    /// Points accumulate over the mission; for example, messages of 50 and 30 leave integral at 80.
    /// </summary>
    public void OnMissionIntegral(int _integral)
    {                
        integral += _integral;
    }

	void Update()
	{
		CheckAllRoleDead();
	}

	void FixedUpdate()
	{
		// Counts scaled game time, in fixed steps, only while StartPlayTime is in effect.
		if( m_timeCountController == true)
		{
			m_playTime += Time.fixedDeltaTime;
		}
	}
	
	void CheckAllRoleDead()
    {
        // After the first detected loss this check stops, so OnAllDied and its delayed
        // MissionFailed run only once.
        if (m_isMissionFailed)
        {
            return;
        }
		if(InstanceManager.GetInstance.ISFightFail())
		{
			OnAllDied();
		}
	}
	
	void OnAllDied()
	{
		m_isMissionFailed = true;
		// Invoke counts scaled time, so the failure follows after 2 game seconds.
		Invoke("MissionFailed", 2.0f);		
	}

	public bool IsMissionFail()
	{
		return m_isMissionFailed;
	}

    public bool IsMissionEnd()
    {
        if (m_isMissionFailed || isMissionClear)
        {
            return true;
        }
        return false;
    }

	void MissionClear()
	{		
		// A clear is ignored once a loss has been detected, even during the 2-second wait before
		// MissionFailed runs.
		if(!m_isMissionFailed)
		{
            m_timeCountController = false;

            isMissionClear = true;
            // Every active, living enemy is set to HP 0 and forced into Die; entries without
            // GameObjectData are left alone.
            MissionClearAllEnemy();
            GameUiInvisible();		
			// Runs the end sequence at half speed.
			StartCoroutine( TimeScale(2.0f) );			
		}
	}
	
	private void MissionClearAllEnemy()
	{
		List< MSGameObject > enemyList = CharacterManager.Instance.SearchActiveAliveEnemy();
		foreach( MSGameObject enemy in enemyList )
		{
			if(enemy.GameObjectData != null)
			{
				enemy.GameObjectData.HP = 0;
				enemy.ClearCommander();
				enemy.DoForceAction(StateType.Die);
			}
		}	
	}
	
	private bool IsEnemy( MSGameObject _enemy )
	{
		if( _enemy.CompareTag("Enemy") || _enemy.CompareTag("Object") || _enemy.CompareTag("Boss") )
		{
			return true;
		}
		return false;
	}

    /// <summary>
    /// WaitForSeconds counts scaled time, so at 0.5 a 2-second wait lasts about 4 real seconds. The
    /// coroutine then waits out any pause before restoring speed 1 and broadcasting EndGame with
    /// Clear and Lua code 1.
    /// </summary>
    IEnumerator TimeScale(float t)
    {
        Time.timeScale = 0.5f;
		yield return new WaitForSeconds(t);
        while (GUnitySingleton<GameStatus>.instance.CurInGameProgress == GameStatus.InGameProgress.IsPaused)
        {
            yield return null;
        }
		Time.timeScale = 1;
		GameUiInvisible();        
		Battle.Instance.KilledAllEnemies();        
        GMessenger<UIPopupMissionAlarm.State>.Broadcast("EndGame",UIPopupMissionAlarm.State.Clear);
        LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", new object[] { "EndGame", 1 });
	}

	public void MissionFailed()
	{			
        m_timeCountController = false;
        // After a clear this only stops the timer. Otherwise it restores the time scale and sends
        // EndGame with Failed and Lua code 2.
        if (!isMissionClear)
        {
            Time.timeScale = 1;
            GameUiInvisible();
            GMessenger<UIPopupMissionAlarm.State>.Broadcast("EndGame", UIPopupMissionAlarm.State.Failed);
            LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", new object[] { "EndGame", 2 });
        }
	}	

    public float GetPlayTime()
    {  
        return m_playTime;    
    }
	
	public void GameUiInvisible()
	{        
	}
}
