/*
 * Mission condition tied to the death of listed monsters, learned through the "OnMonsterDied"
 * messenger event. When m_succeedOnDead is false it reports satisfied as soon as it is enabled,
 * then reports failure once every target has died. When true it stays unsatisfied until every
 * target has died, then forces the hero's victory action and reports success. m_deadOrAliveDic,
 * filled in Start, records which target IDs have died.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MissionClearDeadOrAliveChecker : MissionClearCondition, IMissionClearTarget
{
	[SerializeField] bool m_checkHero = false;
	
	[SerializeField] int[] m_targetObjectIDs = null;
	[SerializeField] bool m_succeedOnDead = false;
	
	MSUnitObject hero = null;
	Dictionary<int, bool> m_deadOrAliveDic = new Dictionary<int, bool>();
	
	int[] IMissionClearTarget.targetIDs { get { return m_targetObjectIDs; } set { m_targetObjectIDs = value;} }

	void OnEnable()
	{
		// Paired with the removal in OnDisable, so a disabled checker hears no deaths.
		GMessenger<MonsterObject>.AddListener( "OnMonsterDied", GMessenger_OnDie );
		
		// 몬스터가 죽어야 임무 성공일 경우 OnEnable에서 SendMessage_OnConditionSatisfied 전송안함
		if(m_succeedOnDead == false)
		{
			SendMessage("SendMessage_OnConditionSatisfied", this);
		}
		StartCoroutine(CheckDeathOnceInAWhile());
	}
	
	void OnDisable()
	{
		GMessenger<MonsterObject>.RemoveListener( "OnMonsterDied", GMessenger_OnDie );
		StopAllCoroutines();
	}
	
	void Start()
	{
		if(m_checkHero)
		{
			StartCoroutine(StartFindHero());
		}
		
		if(m_targetObjectIDs == null)
		{
			return;
		}
		
		for(int i = 0; i < m_targetObjectIDs.Length; ++i)
		{
				// Every target starts as alive. With no IDs the dictionary is empty, so
				// no death is ever counted as a target death.
				m_deadOrAliveDic[m_targetObjectIDs[i]] = false;
		}
	}
	
	IEnumerator StartFindHero()
	{
		// Polls once per frame until the battle exposes a main hero.
		while(hero == null)
		{
			hero = Battle.Instance.MainHero;

			yield return null;	
		}
	}
	
	IEnumerator CheckDeathOnceInAWhile()
	{
		yield return new WaitForSeconds(5f);
	}
	
	void GMessenger_OnDie( MonsterObject monster )
	{
		// The wave check guards the marking and the all-dead test; only a target's first death is counted.
		if (Battle.Instance.IsWaveClear(monster.SectorID, monster.ID))
        if(m_deadOrAliveDic.ContainsKey(monster.ID) == true && m_deadOrAliveDic[monster.ID] == false )
        {
            m_deadOrAliveDic[monster.ID] = true;	
			if(CheckAllDead())
			{
				SendConditionResultMsgOnDead();
			}
        }
	}
	
	void GMessenger_OnDied(MSGameObject _diedObj)
	{
		// Unlike GMessenger_OnDie, this path has no wave check and marks a listed ID on every
		// death, but returns at once after the mission has ended.
		if(MissionManager._instance.IsMissionEnd()) return;
		
		if(m_deadOrAliveDic.ContainsKey(_diedObj.ID) == true )
		{
			m_deadOrAliveDic[_diedObj.ID] = true;	
		}
		if(CheckAllDead())
		{
			SendConditionResultMsgOnDead();
		}
	}
	
	bool CheckAllDead()
	{
		// True when no entry is still false; an empty dictionary also returns true.
		return !m_deadOrAliveDic.ContainsValue(false);
	}
	
	void SendConditionResultMsgOnDead()
	{
		if(m_succeedOnDead == true)
		{
            // Sets the pending battle state, forces the hero into victory, then reports the
            // condition met.
            Battle.Instance.ReadyBattleState = BattleState.KilledBoss;
			Battle.Instance.MainHero.Controller.DoForceAction(StateID.Victory);
			SendMessage("SendMessage_OnConditionSatisfied", this);
		}
		else
		{
            Battle.Instance.ReadyBattleState = BattleState.BeKilled;
			SendMessage("SendMessage_OnConditionUnsatisfied");
		}
	}
}
