using UnityEngine;

//-----------------------------------------------------------------------------------------//
// Code Release Note.
// 1.2011.11.15 title: NPC extra controller.
//-----------------------------------------------------------------------------------------//

public class ExtraController : MSNPCController
{
	
	#region members.
	
	/// <summary>
	/// Holds the nearest hero found within SenseRadius; it is read when the NPC is released, to
	/// pick a run direction.
	/// </summary>
	MSGameObject m_hero;
	
	/// <summary>
	/// Patrol bounds on the x axis, centred on the spawn x. With x = 100 and radius 50 they are 50
	/// and 150.
	/// </summary>
	float m_leftPatrolPosition;
	float m_rightPatrolPosition;
	
	float m_patrolRadius;
	
	GameObject m_collider;
	
	/// <summary>
	/// Once set, the hero search stops for good, so the NPC reacts to a hero only once.
	/// </summary>
	bool isFoundDangerous;
	bool m_isPatrol;
	/// <summary>
	/// Radius setup is deferred to the first AI update instead of Initialize, so NPCData and the
	/// position are in place by then.
	/// </summary>
	bool isInitRadius;
	
	#endregion // members.

	#region overriding
	
	public override void Initialize()
	{
		base.Initialize();
			
		m_hero = null;
		
		m_leftPatrolPosition = 0.0f;
		m_rightPatrolPosition = 0.0f;
		
		m_patrolRadius = 0.0f;
		
		m_collider = null;
			
		isFoundDangerous = false;
			
		m_isPatrol = false;
			
		// This assumes a child named "Collider" exists; the null check below does not guard the
		// chained gameObject access.
		m_collider = Owner.transform.FindChild("Collider").gameObject;
		isInitRadius = false;
		if (m_collider != null)
		{
			m_collider.SetActive(false);
		}
	}
	
	/// <summary>
	/// Per-frame AI. It does nothing until NPCData is found, and patrol bounds are set up once on
	/// the first run.
	/// </summary>
	protected override void UpdateAi() 
	{
		if (NPCData == null)
		{
			return;
		}
		
		if (isInitRadius == false)
		{
			InitializeRadius();
		}
		
		// Check whether the npc is patrolling.
		if ((NPCData.Info.PatrolRadius != 0.0f) && m_isPatrol)
		{
			// Check the direction.
			if (Locomotion.GetDirection() == MSDirection.Left)
			{
				// Check whether player is escaped the cage.
				if (Owner.transform.position.x < m_leftPatrolPosition)
				{
					// Make player run right direction.
					Locomotion.Move(MSDirection.Right);
					// Turning around happens only after x passes a bound, so the NPC overshoots it
					// slightly each lap.
					Owner.DoAction(StateType.Move);
				}
			}
			else if (Locomotion.GetDirection() == MSDirection.Right)
			{
				// Check whether player is escaped the cage.
				if (m_rightPatrolPosition < Owner.transform.position.x)
				{
					// Make player run left direction.
					Locomotion.Move(MSDirection.Left);
					Owner.DoAction(StateType.Move);
				}
			}
		}
		
		#region look for slug.
		// Check whether npc is found slug.
		if ((NPCData.Info.SenseRadius != 0.0f) && (isFoundDangerous == false))
		{
			// The search runs every frame until a hero is found, and then never again.
			m_hero = CharacterManager.Instance.SearchNearestHero(Owner, NPCData.Info.SenseRadius);
			if (m_hero != null)
			{
				// These actions are for NPC responses to the Slug came.
				DoActionOnHeroDetected();						
			}
		}
		#endregion // look for slug.
	}
	
	/// <summary>
	/// A PatrolRadius of zero leaves the NPC standing, with patrol off; either way, setup is marked
	/// done so it never runs twice.
	/// </summary>
	void InitializeRadius()
	{
		//--------------------------------------------------------------------------------//
		// Initialize NPC's start status.
		//--------------------------------------------------------------------------------//
		
		// 1. Check whether npc is moving status when start.
		if (NPCData.Info.PatrolRadius != 0.0f)
		{
			// Safe line to the left.
			m_patrolRadius = NPCData.Info.PatrolRadius;
			m_leftPatrolPosition = Owner.transform.position.x - m_patrolRadius;
			m_rightPatrolPosition = Owner.transform.position.x + m_patrolRadius;
			
			// If StartDirection holds neither Left nor Right, no Move is issued, but the Move
			// action is still played.
			Locomotion.moveSpeed = NPCData.Info.MoveSpeed;
			
			// Check which directions are defined.
			if (NPCData.Info.StartDirection.HasValue(MSDirection.Left))
			{
				Locomotion.Move(MSDirection.Left);
			}
			else if (NPCData.Info.StartDirection.HasValue(MSDirection.Right))
			{
				Locomotion.Move(MSDirection.Right);
			}
			Owner.DoAction(StateType.Move);
			
			m_isPatrol = true;
		}
		
		isInitRadius = true;
	}
	
	/// <summary>
	/// Stops the NPC, plays the repeat action and pauses this controller until
	/// RepeatActionOnRelease resumes it.
	/// </summary>
	void DoActionOnHeroDetected()
	{
		// These actions are for NPC responses to the Slug came.
		// From now, no more see the slug.
		m_isPatrol = false;
		isFoundDangerous = true;
		
		Locomotion.Stop();
		Owner.DoAction(StateType.RepeatAcion);
		Owner.PauseController();
	}
	
	/// <summary>
	/// Called on release after a hero was detected; m_hero is assumed to be set by then. The NPC's
	/// behaviour depends on FreeType.
	/// </summary>
	public override void RepeatActionOnRelease ()
	{
		if (NPCData.Info.FreeType == NPCFreeType.Escape)
		{
			Owner.ResumeController();
			// just run.
			Locomotion.moveSpeed = NPCData.Info.MoveSpeed;
			
			// Set the direction.
		   if (m_hero.CachedTrans.position.x < Owner.CachedTrans.position.x)
		   {
		   	// The NPC runs away from the hero, right when the hero is on its left.
		   	Locomotion.Move(MSDirection.Right);
		   }
		   else
		   {
		   	Locomotion.Move(MSDirection.Left);
		   }
		
			Owner.DoAction(StateType.Escape);
			
			// The NPC despawns three seconds after it starts escaping.
			StartCoroutine(DspawnInDelayTime(3.0f));
		}
		else if (NPCData.Info.FreeType == NPCFreeType.Fixed)
		{
			Owner.ResumeController();
			
			// Only display, no action.
			Locomotion.moveSpeed = 0.0f;
			
			Locomotion.Stop();
			Owner.DoAction(StateType.Stand);
		}
		else if (NPCData.Info.FreeType == NPCFreeType.Patrol)
		{
			Owner.ResumeController();
			
			// One more time patrol action.
			m_patrolRadius = NPCData.Info.PatrolRadius;
			// Patrol bounds are re-centred on the spot where the NPC was released, not where it
			// spawned.
			m_leftPatrolPosition = Owner.transform.position.x - m_patrolRadius;
			m_rightPatrolPosition = Owner.transform.position.x + m_patrolRadius;
			Locomotion.moveSpeed = NPCData.Info.MoveSpeed;
			
			if (m_hero.CachedTrans.position.x < Owner.CachedTrans.position.x)
			{
				// The patrol starts toward the hero's side, the opposite of the Escape branch.
				Locomotion.Move(MSDirection.Left);
			}
			else
			{
				Locomotion.Move(MSDirection.Right);
			}
			
			Owner.DoAction(StateType.Move);
			
			m_isPatrol = true;
		}
	}
	#endregion // overriding methods.
}
