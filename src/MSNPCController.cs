/*
 * Abstract base for NPC controllers. Awake finds the MSNPCData and Locomotion components, and
 * Initialize finds Owner the same way and puts it in Stand. Update calls the subclass's UpdateAi
 * each frame, but only once Owner is set. Subclasses supply UpdateAi and RepeatActionOnRelease. An
 * NPC is ended by zeroing its HP and despawning it through SpawnManager, either at once with
 * ForceFlee or after a delay with DspawnInDelayTime.
 */
using UnityEngine;
using System.Collections;

//-----------------------------------------------------------------------------------------//
// Code Release Note.
// 1.2011.11.04  Title: Create Character Base Controller
//-----------------------------------------------------------------------------------------//

public abstract class MSNPCController : MSControllerBase
{
	#region members
	
	// NPC script data which is abstracted from Excel list.
	// You can change status as you want.
	MSNPCData m_msNPCData;
	public MSNPCData NPCData
	{
		get
		{
			return m_msNPCData;
		}
	}
	#endregion // members
	
	protected abstract void UpdateAi();
	public abstract void RepeatActionOnRelease();
	
	#region ovveriding methods
	
	public override void Initialize()
	{
		if (Owner == null)
		{
			Owner = MSUtil.FindComponentInChildren_Parent<MSGameObject>(gameObject);
		}
		
		Owner.DoAction(StateType.Stand);
	}
	
	protected override void Awake()
	{
		base.Awake();
		// Searches only when no NPC data is already held.
		if (NPCData == null)
			m_msNPCData = MSUtil.FindComponentInChildren_Parent<MSNPCData>(gameObject);
	
		if (Locomotion == null)
		{
			Locomotion = MSUtil.FindComponentInChildren_Parent<Locomotion>(gameObject);
		}	
	}
	
	protected override void OnEnable()
	{
		base.OnEnable();
	}
	
	/// <summary>
	/// Skips the AI until Owner is set, which Initialize does when it was missing.
	/// </summary>
	protected virtual void Update()
	{
		if (Owner != null)
		{
			UpdateAi();
		}
	}
	#endregion // overriding methods
	
	protected bool IsTimeToFlee()
	{
		return Owner.GetCurState.HasValue(StateType.RepeatAcion);
	}
	
	/// <summary>
	/// Dspawns in delay time.
	/// </summary>
	/// <param name="_delayTime">Delay time.</param>
	protected IEnumerator DspawnInDelayTime(float _delayTime)
	{

		// Runs as a coroutine, so stopping it before the delay ends keeps the NPC alive;
		// PrisonerController relies on this before a fallback.
		yield return new WaitForSeconds(_delayTime);
		Owner.GameObjectData.HP = 0;
		SpawnManager.Despawn("MSGameObject", Owner.CachedTrans, true);
	}

	public void ForceFlee(MSDirection _dir = MSDirection.Left)
	{
		Owner.GameObjectData.HP = 0;
		SpawnManager.Despawn("MSGameObject", Owner.CachedTrans, true);
	}
}
