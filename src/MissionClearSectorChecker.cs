/*
 * Mission condition met when the camera reaches a given sector. It subscribes to the camera
 * controller's sector ID stream, checks the current sector at once, and reports satisfied on each
 * update matching m_sectorID until disabled.
 */
using UnityEngine;
using System;

public class MissionClearSectorChecker : MissionClearCondition, ISector, IGObserver<int>
{
	[SerializeField]
	int m_sectorID;
	
	IDisposable m_sectorIDUnsubscriber = null;
	IGObservable<int> m_sertorIDProvider = null;
	
	public int ID { get { return m_sectorID; } set{ m_sectorID = value; } }

	void OnEnable()
	{
		// Without a main camera nothing is subscribed, so this condition is never reported.
		if(Camera.main == null)
		{
			return;	
		}
		
		CameraController cameraController = CameraController._instance;
		if(cameraController != null)
		{
			m_sertorIDProvider = cameraController.SectorIDProvider;	
		}
		m_sectorIDUnsubscriber = m_sertorIDProvider.Subscribe(this);
		
        OnUpdateObserverState(CameraController._instance.sectorNumber);
	}
	
	void OnDisable()
	{
		if(m_sectorIDUnsubscriber != null)
		{
			m_sectorIDUnsubscriber.Dispose();	//Observer Pattern의 구독 참조자(IDisposable) 취소
			m_sectorIDUnsubscriber = null;	
		}
	}
	
	public void OnUpdateObserverState(int _observerData)
	{
		if(m_sectorID == _observerData)
		{
			SendMessage("SendMessage_OnConditionSatisfied", this);
		}
	}
	
	public void OnError( Exception error)
	{
		
	}
	
	public void OnCompleted()
	{
		
	}
}
