/*
 * Switches a slug between in-game and UI modes. UseInGame turns locomotion, this component, the
 * CharacterController and every child MSState back on and marks the slug initialized. UseUI
 * disables all MSObject modules, enables UIPlayer and plays Idle.
 */
using UnityEngine;

public class MSSlug : MSPlayer
{
	public override void UseInGame()
	{
		useUI = false;
		uiPlayer.enabled = false;
		locomotion.enabled = true;
		this.enabled = true;
		characterController.enabled = true;
		

		MSState[] states = GetComponentsInChildren<MSState>();
		foreach(MSState state in states)
			state.enabled = true;
		
		isInitialized = true;
	}	
		
	public override void UseUI()
	{
		MSObject[] modules = GetComponentsInChildren<MSObject>();
		foreach(MSObject module in modules)
			module.enabled = false;

		// Must come after the loop: UIPlayer is itself an MSObject, and the loop has just disabled
		// it.
		useUI = true;
		uiPlayer.enabled = true;
		uiPlayer.Initialize();
		SwapAnimation("Idle", true);
		
		locomotion.enabled = false;
		this.enabled = false;
		characterController.enabled = false;
	}
	
}
