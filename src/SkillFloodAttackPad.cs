/*
 * Starts a slug flood attack for the skill owner with the skill's rate, power and effect settings,
 * despawns after the keep time, and sends the matching stop broadcast when disabled.
 */
using UnityEngine;


public class SkillFloodAttackPad : SkillInterface
{
	private const string c_Despawn = "Despawn";
	private bool m_startFloodAttack = false;
	
	
	protected override void OnSetInfo(MSSkill skill) 
	{
		base.OnSetInfo(skill);

		SlugFloodAttackParams pars = new SlugFloodAttackParams() {
											    FireRateDown = Skill.Property.FireRateDown,
												PowerPercent = Skill.Property.PowerPercent,
											    CameraEffect = Skill.Property.FloodCameraEffect,
											    StartEffect  = Skill.Property.FloodStartEffect
		};
		
		GMessenger<MSGameObject, SlugFloodAttackParams>.Broadcast("OnStartSlugFloodAttck", _skill.State.Owner, pars);
		m_startFloodAttack = true;
		
		Invoke(c_Despawn, Skill.Property.KeepAttackTime);
	}

	private void Despawn()
	{
		GObjectDespawner _despawner = GetComponent<GObjectDespawner>();
		
		if(_despawner == null)
			return;
		
		_despawner.Despawn();
	}
	
	private void OnDisable()
	{
		// The flag keeps a disable before OnSetInfo, or a second disable, from sending a stop.
		if(m_startFloodAttack == false)
			return;
		
		GMessenger<MSGameObject, BoardSlug.OnFinished>.Broadcast("OnStopSlugFloodAttck", _skill.State.Owner, null);
		m_startFloodAttack = false;
	}

}
