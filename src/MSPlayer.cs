/*
 * Base player character. MSAwake caches the CharacterController, Locomotion and UIPlayer, then
 * disables every MSObject module in the hierarchy and the CharacterController. A subclass must
 * turn them back on, as MSSlug.UseInGame does. MSUpdate refreshes the collider's bounds center
 * each frame. IgnoreEnemy turns off physics collisions between this player and objects tagged
 * "Enemy".
 */
using UnityEngine;

public class MSPlayer : MSCharacter
{
	public enum PlayerState
	{
		None,
		Hit,
		Die,
		Move,
		Idle,
	}

	protected bool		initialized;
	
	protected float 	life;
	protected float 	maxLife;
	protected Vector3	moveDirection;
	protected float		attackRange;
	protected float		searchRange;
	protected MSEnemy	targetEnemy;
	protected PlayerState playerState = PlayerState.None;
	
	protected Vector3	center;

	protected UIPlayer uiPlayer;
	protected bool	useUI;
		
	protected override void MSAwake()
    {
       	base.MSAwake();
		characterController = GetComponent<CharacterController>();
		locomotion = GetComponent<Locomotion>();
		uiPlayer = GetComponent<UIPlayer>();
		
		MSObject[] modules = GetComponentsInChildren<MSObject>();
		foreach(MSObject module in modules)
			module.enabled = false;
		
		characterController.enabled = false;
			
	}
	
	protected override void MSUpdate()
	{
		base.MSUpdate();
		
		// Recomputed each frame because the bounds move with the character.
		center = collider.bounds.center;

	}
		
	protected virtual void IgnoreEnemy()
	{
		GameObject[] enemys = GameObject.FindGameObjectsWithTag("Enemy");
		for (int i = 0; i < enemys.Length; ++i){
			// Skips an enemy whose collider is this player's own and any pair where either
			// collider is disabled.
			if (collider != enemys[i].collider && characterController.collider.enabled && enemys[i].collider.enabled){	// 나도 충돌 객체로 등록하면 모든 애들이랑 충돌해서 개긴다고; 머리랑 충돌모델이 다를때 문제가 생긴듯..
				Physics.IgnoreCollision(characterController.collider, enemys[i].collider, true);
			}
		}
	}
	
	public virtual void UseUI()
	{
	}

	public virtual void UseInGame()
	{
	}
}
