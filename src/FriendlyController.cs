/*
 * NPC controller for friendly characters whose per-frame AI does nothing. Initialize turns on the
 * child "Collider" object. SendMessage_OnRelease hands the hit object to PrisonerState_OnRelease,
 * where a GObjectHitTrigger whose source tag is Enemy kills the NPC. Killing sets HP to zero,
 * plays Die, hides the collider and removes the owner from CharacterManager.
 */
using UnityEngine;

//-----------------------------------------------------------------------------------------//
// Code Release Note.
// 1.2011.11.24 title: NPC Friendly controler.
//-----------------------------------------------------------------------------------------//
public class FriendlyController: MSNPCController 
{
	/// <summary>
	/// Set on the first lethal enemy hit, so any later hit returns at once.
	/// </summary>
	bool m_isCollider;
	GameObject m_collider;	
	
    public override void Initialize()
	{
		base.Initialize();
		
		m_isCollider = false;
		m_collider = Owner.transform.FindChild("Collider").gameObject;
		if (m_collider != null)
		{
			m_collider.SetActive(true);
		}
	}
	
	protected override void UpdateAi() {}
	
	void SendMessage_OnRelease(GameObject _hit)
	{
		PrisonerState_OnRelease(_hit);
	}
	
	void PrisonerState_OnRelease(GameObject _hit)
	{
		if (m_isCollider)
		{
			return;
		}
		
		GObjectHitTrigger script = _hit.GetComponent<GObjectHitTrigger>();
		if (script == null)
		{
			return;
		}
		
		if (script.SourceTargetTags == EObjectTags.Enemy)
		{
			Owner.GameObjectData.HP = 0;
			m_isCollider = true;
			Owner.DoAction(StateType.Die);
			
			if (m_collider != null)
			{
				m_collider.SetActive(false);
			}
			
			CharacterManager.Instance.RemoveCharacter(Owner);
		}
	}	
	
	public override void RepeatActionOnRelease ()
	{
	}
}
