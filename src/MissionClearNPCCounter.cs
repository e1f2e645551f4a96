/*
 * Mission condition met when enough prisoner NPCs are released. Each "OnPrisonerReleased" event
 * for a target ID raises the released count, and once that count reaches the number of target IDs
 * the condition is reported satisfied. A counter label, created when the mission starts, shows
 * released over total.
 */
using UnityEngine;

public class MissionClearNPCCounter : MissionClearCondition, IMissionClearTarget
{
	[SerializeField] int[] m_targetNPCIDs;
	
	int m_npcCount = 0;
	int m_releasedNPCCount = 0;
	
	GameObject m_npcCounterPrefab = null;
	UILabel m_npcCountText = null;
	
	
	int[] IMissionClearTarget.targetIDs { get { return m_targetNPCIDs; } set { m_targetNPCIDs = value; if(m_targetNPCIDs != null) {m_npcCount = m_targetNPCIDs.Length;} } }		
	
	void OnEnable()
	{
		GMessenger.AddListener( "MissionStart", GMessnger_MissionStart );
		GMessenger<int>.AddListener( "OnPrisonerReleased", GMessenger_OnPrisonerReleased );
		
		if(m_targetNPCIDs != null)
		{
			m_npcCount = m_targetNPCIDs.Length;
		}
	}
	
	void OnDisable()
	{
		GMessenger.RemoveListener( "MissionStart", GMessnger_MissionStart );
		GMessenger<int>.RemoveListener( "OnPrisonerReleased", GMessenger_OnPrisonerReleased );
	}
	
	void LoadCounterPrefab()
	{
		if(m_npcCounterPrefab == null)
		{
			Object resource = GResourceManager.Load("UI/InGame/NPCCounter");
			m_npcCounterPrefab = Instantiate(resource) as GameObject;
			m_npcCountText = m_npcCounterPrefab.GetComponentInChildren<UILabel>();
			UpdateNPCCountText();
		}
	}
	
	void GMessnger_MissionStart()
	{
		LoadCounterPrefab();
	}
	
	void GMessenger_OnPrisonerReleased(int _prisonerID)
	{
		// With no ID list every release counts and m_npcCount stays 0, so the first release
		// already satisfies the condition (0 <= 1).
		if(m_targetNPCIDs != null && System.Array.IndexOf(m_targetNPCIDs, _prisonerID) < 0)
		{
			return;
		}
		
		++ m_releasedNPCCount;
		
		// Only releases of target IDs are counted, so the target count is reached by
		// the number of target releases.
		if(m_npcCount <= m_releasedNPCCount)
		{
			// Later releases send this again; the manager ignores repeats for a condition already
			// satisfied.
			SendMessage("SendMessage_OnConditionSatisfied", this);
		}
		
		UpdateNPCCountText();
	}
	
	void UpdateNPCCountText()
	{
		m_npcCountText.text = GameDataManager.GetInstance.GetStringDBInfo(90404);
		// DB string followed by released/total, e.g. "2/3" after two of three releases.
		m_npcCountText.text += m_releasedNPCCount + "/" + m_npcCount;
	}
}
