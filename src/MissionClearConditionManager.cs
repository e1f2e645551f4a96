/*
 * Tracks every mission clear condition component on its own GameObject and reports one mission
 * outcome. Conditions call the two SendMessage_ handlers by name through Unity's SendMessage. The
 * first satisfied call for each listed condition is counted, and when the count reaches the number
 * found in Awake the type manager is told of success. An unsatisfied call reports failure instead,
 * and after either report the latch blocks every later one.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionClearConditionManager : MonoBehaviour
{
	int m_conditionCount = 0;
	int m_satisfiedConditionCount = 0;
	bool m_isMissionCommandMsgSent = false;
	
	Dictionary<MissionClearCondition, bool> m_conditionCheckDict = new Dictionary<MissionClearCondition, bool>();
	
	void Awake()
	{
		MissionClearCondition[] conditions = gameObject.GetComponents<MissionClearCondition>();
		
		if( conditions != null )
		{
			m_conditionCount = conditions.Length;
		}
		
		m_conditionCheckDict.Clear();
		foreach( MissionClearCondition condition in conditions)
		{
			m_conditionCheckDict.Add(condition, false);
		}
		
		m_satisfiedConditionCount = 0;
		
		// Each manager adds one to the type manager's count when it wakes.
		GUnitySingleton<MissionClearTypeManager>.instance.IncreaseTypeCount();
	}
	
	void SendMessage_OnConditionSatisfied( MissionClearCondition _missionCondition )
	{
		// 조건 항목이 아닐 경우 리턴
		if(m_conditionCheckDict.ContainsKey(_missionCondition) == false)
		{
			return;
		}
		
		// 이미 달성된 조건일 경우 리턴
		if(m_conditionCheckDict[_missionCondition] == true) 
		{
			return;
		}
		
		m_conditionCheckDict[_missionCondition] = true;
		++m_satisfiedConditionCount;
		
		// 모든 조건을 충족했을 경우 임무 성공
		if(m_conditionCount <= m_satisfiedConditionCount && m_isMissionCommandMsgSent == false)
		{
			GUnitySingleton<MissionClearTypeManager>.instance.OnSucceeded();
			m_isMissionCommandMsgSent = true;
		}
	}
	
	void SendMessage_OnConditionUnsatisfied()
	{
		if(m_isMissionCommandMsgSent == false)
		{
			GUnitySingleton<MissionClearTypeManager>.instance.OnFailed();
			m_isMissionCommandMsgSent = true;
		}
	}

}
