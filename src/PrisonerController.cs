/*
 * Drives a caged prisoner NPC through the PrisonerState values. Initialize starts it in Prisoner,
 * with its collider shown and gravity off. A hit from a Hero or Slug trigger moves it to Berescue
 * and pauses it in RepeatAcion until RepeatActionOnRelease restores gravity. It then sits in Down
 * until IsGround succeeds and continues according to FreeType. Escape runs left and despawns after
 * 3 seconds, while Patrol walks back and forth within PatrolRadius of where it landed. A touch
 * from the Player or Slug layer while moving can send it back (Fallback), then into Victory, then
 * escaping.
 */
using UnityEngine;

//-----------------------------------------------------------------------------------------//
// Code Release Note.
// 1.2011.11.15 title: NPC controller.
//-----------------------------------------------------------------------------------------//

public class PrisonerController : MSNPCController
{
	/// <summary>
	/// UpdateAi and SendMessage_OnRelease branch on the current value. Escape has no branch, so the
	/// NPC simply keeps moving until its despawn coroutine runs.
	/// </summary>
	enum PrisonerState
	{
		None,
		Prisoner,
		Berescue,
		Down,
		Move,
		Fallback,
		Victory,
		Escape,
	}
	
	#region members.
	
	PrisonerState m_prisonerState = PrisonerState.Prisoner;
	
	/// <summary>
	/// Holds the 3-second despawn started for Escape NPCs, so MoveState_OnRelease can cancel it
	/// before a fallback. It is null when no such despawn is pending.
	/// </summary>
	Coroutine m_delayTimeCoroutine;
	
	/// <summary>
	/// Patrol bounds in world x. For example, a landing x of 100 with a PatrolRadius of 50 gives
	/// bounds of 50 and 150.
	/// </summary>
	float m_leftPatrolPosition;
	float m_rightPatrolPosition;
	
	float m_patrolRadius;
	
	GameObject m_collider;
	
	/// <summary>
	/// Layer indices cached in Initialize and compared with the hitting object's layer in
	/// MoveState_OnRelease. They stay -1 until Initialize runs.
	/// </summary>
	int m_playerLayer = -1;
	int m_slugLayer = -1;
	
	/// <summary>
	/// The x where the fallback began; UpdateAi ends Fallback once the NPC is more than 30 units
	/// from it.
	/// </summary>
	float m_fallbackX;
	#endregion // members.

	#region overriding
	
	public override void Initialize()
	{
		base.Initialize();
			
		m_delayTimeCoroutine = null;
				
		m_playerLayer = LayerMask.NameToLayer("Player");
		m_slugLayer = LayerMask.NameToLayer("Slug");
		
		m_prisonerState = PrisonerState.Prisoner;
		m_collider = Owner.transform.FindChild("Collider").gameObject;
		if (m_collider != null)
		{
			m_collider.SetActive(true);
		}
		
		if (Locomotion != null)
		{
			// With gravity off, IsGround reports ground and the caged NPC does not fall until
			// RepeatActionOnRelease enables gravity.
			Locomotion.EnableGravity(false);
		}
	}
	
	/// <summary>
	/// The blocks run in order every frame. Down switches to Move after the Move block has already
	/// run, so patrolling starts on the next frame. Fallback returns right after setting Victory,
	/// so the Victory check waits a frame as well.
	/// </summary>
	protected override void UpdateAi()
	{
		#region Move status.
		// Is escape and patrol status
		if ((m_prisonerState == PrisonerState.Move) && (NPCData.Info.FreeType == NPCFreeType.Patrol))
		{
			// Check the direction.
			if (Locomotion.GetDirection() == MSDirection.Left)
			{
				// Check whether player is escaped the cage.
				if (Owner.transform.position.x < m_leftPatrolPosition)
				{
					// Make player run right direction.
					Locomotion.Move(MSDirection.Right);
					// Turns back only once x is already past the bound, and Move is reapplied to
					// play the walk in the new direction.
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
		#endregion // Move status.
		
		#region down status.
		// Re-checked every frame until ground is found below. A FreeType other than Escape or
		// Patrol leaves the NPC in Down.
		if (m_prisonerState == PrisonerState.Down)
		{
			if (IsGround() == false)
			{
				return;
			}
			
			if (NPCData.Info.FreeType == NPCFreeType.Escape)
			{
				Locomotion.moveSpeed = NPCData.Info.MoveSpeed;
				Locomotion.Move(MSDirection.Left);
				
				// Set animation.
				Owner.DoAction(StateType.Escape);
				
				m_prisonerState = PrisonerState.Move;
				m_delayTimeCoroutine = StartCoroutine(DspawnInDelayTime(3.0f));
			}
			else if (NPCData.Info.FreeType == NPCFreeType.Patrol)
			{
				// Safe line to the left. We have to know a center of character position avoiding wrong patrol calculate.
				m_patrolRadius = NPCData.Info.PatrolRadius;
				// Bounds are centred on where the NPC landed, not where it was caged.
				m_leftPatrolPosition = Owner.transform.position.x - m_patrolRadius;
				m_rightPatrolPosition = Owner.transform.position.x + m_patrolRadius;
				Locomotion.EnableGravity(true);
				Locomotion.moveSpeed = NPCData.Info.MoveSpeed;
				
				if (NPCData.Info.StartDirection.HasValue(MSDirection.Left))
				{
					Locomotion.Move(MSDirection.Left);
				}
				else if (NPCData.Info.StartDirection.HasValue(MSDirection.Right))
				{
					Locomotion.Move(MSDirection.Right);
				}
				
				Owner.DoAction(StateType.Move);
				
				m_prisonerState = PrisonerState.Move;
			}			
		}
		#endregion // down status.
		
		#region fallback status.
		if (m_prisonerState == PrisonerState.Fallback)
		{
			// Check whether player is arrived on predefined position.
			if (Mathf.Abs(m_fallbackX - Owner.transform.position.x) > 30.0f)
			{
				Locomotion.Stop();
				Owner.DoAction(StateType.Victory);
				Owner.PauseController();
				
				m_prisonerState = PrisonerState.Victory;
				
				NPCData.NoticeOnDeathEnter();
				return;
			}
		}
		#endregion // fallback status.
		
		#region victory status.		
		// Check whether state is in victory status.
		if (m_prisonerState == PrisonerState.Victory)
		{
			// Waits until the owner's current state includes Victory, then switches to escaping.
			if (IsTimeToVictory())
			{
				VictoryState_OnRelease();
			}
		}
		#endregion // victory status.
	}
	
	/// <summary>
	/// Only the Prisoner and Move states react, so hits in any other state are ignored.
	/// </summary>
	void SendMessage_OnRelease(GameObject _hit)
	{
		if (m_prisonerState == PrisonerState.Prisoner)
		{
			PrisonerState_OnRelease(_hit);
		}
		else if (m_prisonerState == PrisonerState.Move)
		{
			MoveState_OnRelease(_hit);
		}
	}
	
	#region SendMessage state handling methods.
	void PrisonerState_OnRelease(GameObject _hit)
	{
		GObjectHitTrigger script = _hit.GetComponent<GObjectHitTrigger>();
		if (script == null)
		{
			return;
		}
		
		// Only a trigger whose source tag is Hero or Slug frees the prisoner.
		if ((script.SourceTargetTags == EObjectTags.Hero) || (script.SourceTargetTags == EObjectTags.Slug))
		{
			// Announces the release, with the owner's ID, to listeners of "OnPrisonerReleased".
			GMessenger<int>.Broadcast("OnPrisonerReleased", Owner.ID);
			Owner.DoAction(StateType.RepeatAcion);
			Owner.PauseController();
			
			if (m_collider != null)
			{
				m_collider.SetActive(false);
			}
			
			// The freed prisoner is taken out of CharacterManager here, before it starts moving.
			CharacterManager.Instance.RemoveCharacter(Owner);
			
			m_prisonerState = PrisonerState.Berescue;
		}
	}
	
	void MoveState_OnRelease(GameObject _hit)
	{
		// Only objects on the Player or Slug layer count; the collider is hidden only when one of
		// them touches.
		if ((m_playerLayer != _hit.layer))
		{
			if (m_slugLayer != _hit.layer)
			{
				return;
			}
		}
		
		if (m_collider != null)
		{
			m_collider.SetActive(false);
		}
		
		// Without CollisionDrop, an Escape NPC just loses its collider and keeps running. Any
		// other FreeType falls through to an immediate escape below.
		if (NPCData.Info.CollisionDrop != true)
		{
			if (NPCData.Info.FreeType == NPCFreeType.Escape)
			{
				return;
			}
		}
		
		// A fallback needs both CollisionDrop and a nonzero DropId; otherwise the NPC escapes at
		// once.
		if ((NPCData.Info.CollisionDrop == true) && (NPCData.Info.DropId != 0))
		{
			if (m_delayTimeCoroutine != null)
			{
				// Cancels the pending despawn so the NPC survives the fallback;
				// VictoryState_OnRelease later starts a new one.
				StopCoroutine(m_delayTimeCoroutine);
				m_delayTimeCoroutine = null;
			}
			
			m_fallbackX = Owner.transform.position.x;
			m_prisonerState = PrisonerState.Fallback;
			
			// Check the direction.
			if (Locomotion.GetDirection() == MSDirection.Left)
			{
				// Moves opposite to the current direction until UpdateAi sees it 30 units away.
				Locomotion.MoveNoDirection(MSDirection.Right);
				Owner.DoAction(StateType.Move);
			}
			else if (Locomotion.GetDirection() == MSDirection.Right)
			{
				Locomotion.MoveNoDirection(MSDirection.Left);
				Owner.DoAction(StateType.Move);
			}
		}
		else
		{
			VictoryState_OnRelease();
		}
	}
	
	/// <summary>
	/// Keeps the current direction, applies the data's move speed and despawns after 3 seconds.
	/// This coroutine is not stored, so nothing here cancels it.
	/// </summary>
	void VictoryState_OnRelease()
	{
		Locomotion.moveSpeed = NPCData.Info.MoveSpeed;
		Locomotion.Move(Locomotion.GetDirection());
		
		Owner.DoAction(StateType.Escape);

		m_prisonerState = PrisonerState.Escape;
		
		StartCoroutine(DspawnInDelayTime(3.0f));
	}
	
	bool IsTimeToVictory()
	{
		return Owner.GetCurState.HasValue(StateType.Victory);
	}
	#endregion // SendMessage state handling methods.
	
	/// <summary>
	/// Resumes the paused owner and restores its collider and gravity. If nothing is below, it
	/// plays Down and lets UpdateAi finish on landing; otherwise it applies the Escape or Patrol
	/// setup right away, the same as the Down block.
	/// </summary>
	public override void RepeatActionOnRelease()
	{
		Owner.ResumeController();
		if (m_collider != null)
		{
			m_collider.SetActive(true);
		}
			
			
		Locomotion.EnableGravity(true);
		
		// Checl whether gravity is applied.
		if (IsGround() == false)
		{
			Owner.DoAction(StateType.Down);
			m_prisonerState = PrisonerState.Down;
		}
		else
		{
			if (NPCData.Info.FreeType == NPCFreeType.Escape)
			{
				Locomotion.moveSpeed = NPCData.Info.MoveSpeed;
				Locomotion.Move(MSDirection.Left);
				
				// Set animation.
				Owner.DoAction(StateType.Escape);
				
				m_prisonerState = PrisonerState.Move;
				m_delayTimeCoroutine = StartCoroutine(DspawnInDelayTime(3.0f));
			}
			else if (NPCData.Info.FreeType == NPCFreeType.Patrol)
			{
				// Safe line to the left. We have to know a center of character position avoiding wrong patrol calculate.
				m_patrolRadius = NPCData.Info.PatrolRadius;
				m_leftPatrolPosition = Owner.transform.position.x - m_patrolRadius;
				m_rightPatrolPosition = Owner.transform.position.x + m_patrolRadius;
				Locomotion.EnableGravity(true);
				Locomotion.moveSpeed = NPCData.Info.MoveSpeed;
				
				if (NPCData.Info.StartDirection.HasValue(MSDirection.Left))
				{
					Locomotion.Move(MSDirection.Left);
				}
				else if (NPCData.Info.StartDirection.HasValue(MSDirection.Right))
				{
					Locomotion.Move(MSDirection.Right);
				}
				
				Owner.DoAction(StateType.Move);
				
				m_prisonerState = PrisonerState.Move;
			}
		}
	}
	
	/// <summary>
	/// Reports ground when there is no Locomotion or gravity is off. Otherwise it casts a ray down
	/// from Owner.Center, as long as CharacterHeight, and accepts only hits tagged Ground or Floor.
	/// In the GameBraveTower game state it always reports ground.
	/// </summary>
	protected bool IsGround()
	{
		if (Locomotion == null)
		{
			return true;
		}
		else if (Locomotion.IsGravityEnabled == false)
		{
			return true;
		}
		
		Ray ray = new Ray(Owner.Center.position, Vector3.down);
		RaycastHit info;
		// One bit per layer; for example, layers 8 and 0 give (1<<8)|(1<<0) = 257.
		int mask = (1 << LayerMask.NameToLayer("DetectRayGround")) | (1 << LayerMask.NameToLayer("Default"));
		if (Physics.Raycast(ray.origin, ray.direction, out info, Locomotion.CharacterHeight, mask))
		{
			if (info.collider.CompareTag("Ground") || info.collider.CompareTag("Floor"))
			{
				return true;
			}
		}
		
		if (InstanceManager.GetInstance.GameState == GameStateType.GameBraveTower)
		{
			return true;
		}
		
		return false;
	}
	#endregion // overriding methods.
}
