/*
 * Time-limit mission condition that drives a separate Timer UI object. Setting Time loads the
 * timer prefab once and configures it, Start hides it, and the mission start animation event shows
 * and starts it. With m_succeedWithinTime the condition is reported satisfied at start and becomes
 * a failure on "OnTimeOver"; otherwise reaching time over is what satisfies it. Mission clear or
 * failure stops the clock.
 */
using UnityEngine;

public class MissionClearTimer : MissionClearCondition, IMissionClearTime
{
	[SerializeField] bool m_succeedWithinTime;
	[SerializeField] float m_duration;
	
	bool m_isWarningSoundPlayed = false;
	Timer m_timerComponent = null;
	
	float m_warningSoundTime = 30.0f;
	float m_warningActionTime = 10.0f;	

	public float Time { get { return m_duration; } set { m_duration = value; SetUpTimer();} }

	void OnEnable()
	{
		GMessenger.AddListener("OnMissionStartAnimCompleted", GMessnger_OnMissionStartAnimCompleted);
		GMessenger.AddListener("OnTimeOver", GMessnger_OnTimeOver);
		GMessenger.AddListener("MissionClear", GMessnger_MissionClear);
		GMessenger.AddListener("MissionFailed", GMessnger_MissionFailed);
	}
	
	void OnDisable()
	{	
		GMessenger.RemoveListener("OnMissionStartAnimCompleted", GMessnger_OnMissionStartAnimCompleted);
		GMessenger.RemoveListener("OnTimeOver", GMessnger_OnTimeOver);
		GMessenger.RemoveListener("MissionClear", GMessnger_MissionClear);
		GMessenger.RemoveListener("MissionFailed", GMessnger_MissionFailed);
	}
	
	void Start()
	{
		SetTimerVisible(false);
		GMessenger.Broadcast("OnTimeAttackMode");
	}
	
	void Clear()
	{
		m_isWarningSoundPlayed = false;
	}
	
	void LoadTimerPrefab()
	{
		if(m_timerComponent == null)
		{
			Object resource = Resource.Load("UI/Misc/TimerManager");
			GameObject prefab = Instantiate(resource) as GameObject;
			m_timerComponent = prefab.GetComponent<Timer>();
		}
	}

	void SetTimerVisible(bool _visible)
	{
		if(m_timerComponent != null )
		{
			m_timerComponent.SetUIVisible(_visible);
		}
	}
	
	void SetUpTimer()
	{
		if(m_timerComponent == null)
		{
			Clear();
			LoadTimerPrefab();
		}
		// Timer.Duration takes minutes and multiplies by 60, so a 90 second duration becomes 1.5
		// and ends at 90 seconds.
		m_timerComponent.Duration = m_duration / 60.0f;
		// A value in seconds from the start, e.g. 80 for a 90 second limit.
		m_timerComponent.warningActionTime = ( m_duration - m_warningActionTime );
		
		SetTimerVisible(false);
	}
	
	void GMessnger_OnMissionStartAnimCompleted()
	{
		if(m_timerComponent != null)
		{
			SetTimerVisible(true);
			m_timerComponent.TimeStart();
			if(m_succeedWithinTime)
			{
				// Reported at once so the manager can succeed while time remains; time over later
				// sends failure.
				SendMessage("SendMessage_OnConditionSatisfied", this);
			}
		}
	}

	void GMessnger_OnTimeOver()
	{
		if(m_succeedWithinTime == true)
		{
			SendMessage("SendMessage_OnConditionUnsatisfied");
		}
		else
		{
			SendMessage("SendMessage_OnConditionSatisfied", this);
		}
	}

	void GMessnger_MissionClear()
	{
		if(m_timerComponent != null)
		{
			m_timerComponent.TimeStop();
		}
	}

	void GMessnger_MissionFailed()
	{
		if(m_timerComponent != null)
		{
			m_timerComponent.TimeStop();
		}
	}

	void Update()
	{
		if(m_timerComponent != null)
		{
			if(m_isWarningSoundPlayed == false)
			{
				// Fires once, the first frame 30 seconds have elapsed; the flag blocks repeats
				// until Clear.
				if(m_warningSoundTime <= m_timerComponent.TimeElapsed)
				{
					PlayWarningSound();
				}
			}
		}
	}
	
	void PlayWarningSound()
	{
		m_isWarningSoundPlayed = true;
	}
}
