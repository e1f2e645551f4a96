/*
 * Counts the clear conditions registered for a mission and how many have succeeded. It broadcasts
 * one MissionClear or MissionFailed event through GMessenger and Lua, whichever comes first. After
 * that, no further event is sent until Clear resets the counters and the flag.
 */
using UnityEngine;


public class MissionClearTypeManager : GUnitySingleton<MissionClearTypeManager> {
	
	int		m_typeCount;
	int		m_succeededTypeCount;
	bool	m_isMissionCommandMsgSent;
	
	
	
	public bool	IsSuccess {
		get {
			// This is also true when no types were registered, because 0 <= 0.
			return m_typeCount <= m_succeededTypeCount;
		}
	}
	
	
	protected override void Init() {
		
	}
	

	public  bool IsInitialized() {
		if (m_typeCount == 0 && m_succeededTypeCount == 0 && !m_isMissionCommandMsgSent) {
			return true;
		}
		return false;
	}
	
	
	public void Clear() {
		m_typeCount = 0;
		m_succeededTypeCount = 0;
		m_isMissionCommandMsgSent = false;
	}
	
	
	public void IncreaseTypeCount() {
		m_typeCount++;
	}
	
	
	public void OnSucceeded() {
		m_succeededTypeCount++;
		// For example, with two registered types the second success sends MissionClear. A later
		// OnFailed then sends nothing.
		if (m_typeCount <= m_succeededTypeCount && !m_isMissionCommandMsgSent) {
			GMessenger.Broadcast("MissionClear");
			LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", "MissionClear");
			m_isMissionCommandMsgSent = true;
		}
	}
	
	
	public void OnFailed() {
		if (!m_isMissionCommandMsgSent) {
			GMessenger.Broadcast("MissionFailed");
			LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", "MissionFailed");
			m_isMissionCommandMsgSent = true;
		}
	}
} //-- class MissionClearTypeManager
