using UnityEngine;

//-----------------------------------------------------------------------------------------//
// Code Release Note.
// 1.2011.11.15. NPC controller binder.
//-----------------------------------------------------------------------------------------//
public class NPCControllerBinder : MSControllerBinderBase
{
	// It makes enemy to active cct binder.
	public override MSControllerBase Bind()
	{
		// This assumes MSNPCData is present; without it the switch dereferences null.
		MSNPCData characterData = MSUtil.FindComponentInChildren_Parent<MSNPCData>(gameObject);
		
		// Check which state is in npc.
		switch(characterData.Info.AIType)
		{
			case NPCAIType.Prisoner:
				return gameObject.AddComponent<PrisonerController>();
				
			case NPCAIType.Extra:
				return gameObject.AddComponent<ExtraController>();
				
			case NPCAIType.Friendly:
				return gameObject.AddComponent<FriendlyController>();
		}
		
		// Any other AI type binds no controller.
		return null;
	}
}
