/*
 * Turns block requests into DamageBlock broadcasts while the object is enabled. OnSetInfo stores
 * the skill; requests by skill id are filtered and send the skill's PowerPercent and
 * KeepAttackTime with a false flag, while custom requests pass their own hp and time with a true
 * flag. Both carry the two effect transforms and the skill state as a buff.
 */
using UnityEngine;

public class SkillDamageBlock : MonoBehaviour
{
	private MSSkill m_info;
	
	public bool isSkillOpen = true;
	
	//받기 이펙트
	public Transform m_ordinaryEffect;
	
	//찌르기 이펙트
	public Transform m_specialEffect;	
	
	private int m_activationSkill;

	private GObjectDespawner _despawner;

	public void Awake(){
		_despawner= GetComponent<GObjectDespawner>();
	}
	
	void OnEnable()
	{
		// Zero lets OnSkillDamageBlock accept any skill id.
		m_activationSkill = 0;
		GMessenger<int>.AddListener("OnSkillDamageBlock", OnSkillDamageBlock);
		GMessenger<float, float>.AddListener("OnCustomDamageBlock", OnCustomDamageBlock);
	}
	
	void OnDisable()
	{
		GMessenger<int>.RemoveListener("OnSkillDamageBlock", OnSkillDamageBlock);
		GMessenger<float, float>.RemoveListener("OnCustomDamageBlock", OnCustomDamageBlock);
		
		if(transform.parent.gameObject != null && !transform.parent.gameObject.activeInHierarchy
		   && _despawner!=null)
			_despawner.Despawn();
	}
	
	void OnSetInfo(MSSkill info)
	{
		m_info = info;
		m_activationSkill = m_info.Property.MinDamage;
	}
	
	void OnSkillDamageBlock(int skillId)
	{
		if(isSkillOpen == false)
			return;
		
		// With a filter of 7, a request for id 7 passes and a request for id 3 is dropped.
		if(m_activationSkill != 0 && m_activationSkill != skillId)
			return;
		
		GMessenger<bool, float, float, Transform, Transform, IGBuff>.Broadcast("DamageBlock", false, m_info.Property.PowerPercent, m_info.KeepAttackTime, m_ordinaryEffect, m_specialEffect, m_info.State as IGBuff);
	}
	
	void OnCustomDamageBlock(float hp, float time)
	{
		GMessenger<bool, float, float, Transform, Transform, IGBuff>.Broadcast("DamageBlock", true, hp, time, m_ordinaryEffect, m_specialEffect, m_info.State as IGBuff);
	}
}
