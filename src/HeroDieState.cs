/*
 * Handles a character's death. BeginState stops debuffs, awards survival score for enemies,
 * notifies the owner and listeners, and plays a die animation with a sound. When a Spine animation
 * completes while the owner is dead, its weapons are despawned and the owner is either deactivated
 * or returned to the spawn pool. m_isDying limits BeginState to one run per enable and m_isDead
 * limits the despawn to one run; OnEnable resets both.
 */
using UnityEngine;
using Spine;

public class HeroDieState : MSState 
{ 
	protected bool m_isDying;
	protected bool m_isDead;
	protected Collider[] m_colliders;

	protected override void Awake()
	{
		StateType = StateType.Die;
		// Colliders on this object and its children are cached once, in Awake.
		m_colliders = gameObject.GetComponentsInChildren<Collider>();
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		m_isDying = false;
		m_isDead = false;
	}

	public override void InitializeAfterLoadData ()
	{
		base.InitializeAfterLoadData();
		m_locomotion = MSUtil.FindComponentInChildren_Parent<Locomotion>(gameObject);
		
		if(m_skeletonAnim.state != null)
		{
			m_skeletonAnim.state.Complete += OnComplete;
			m_skeletonAnim.state.Event += OnEvent;
		}

		// Re-enables every cached collider except CharacterController ones.
		SetAllColledersEnabled(true);
	}
	
	protected virtual void OnEvent (object _sender, EventTriggeredArgs _args)
	{
		if( _args.Event.Data.Name.Contains("Event_Shake") )
		{
			CameraShake._instance.Shake(CameraShake.Axis.Both,0.04f,0.05f);
		}
	}

	protected virtual void OnComplete (object _sender, CompleteArgs _args)
	{
		// Complete fires for any animation on this skeleton, so the handler acts only once the
		// owner is dead and not yet handled.
		if(!StateController.Owner.IsDead)
			return;
		
		if(m_isDead)
			return;

		DespawnOwner();
		EnableDefaultState();
		m_isDead = true;
	}

	protected void DespawnOwner()
	{
		DespawnWeapons();
		// Owners tagged Hero or Slug are only deactivated; all others go back to the spawn pool.
		if (StateController.Owner.CompareTag("Hero") || StateController.Owner.CompareTag("Slug"))
		{
			StateController.Owner.gameObject.SetActive(false);
		}
		else
		{
			SpawnManager.Despawn("MSGameObject", StateController.Owner.CachedTrans, true);
		}
	}

	protected void DespawnWeapons()
	{
		MSWeapon[] m_weapons = StateController.Owner.GetComponentsInChildren<MSWeapon>();
		
		if(m_weapons != null)
		{
			for(int i = 0; i < m_weapons.Length; i++)
			{
				// Only weapons marked as spawn-managed and currently active are despawned.
				if(!m_weapons[i].isSpawnManager)
					continue;

				if(!m_weapons[i].gameObject.activeSelf)
					continue;
				
				SpawnManager.Despawn("MSWeapon", m_weapons[i].transform, true);
			}
		}
	}
	
	protected override void CreateAnimationName()
	{
	}
	
	public override void BeginState()
	{
		if (m_isDying)
		{
			return;
		}

		ActionDebuff _actionDebuff = StateController.Owner.ComponentsObject.GetComponent<ActionDebuff>();

		if(_actionDebuff != null)
		{
			_actionDebuff.AllStop();
		}
		
		// Score is added only in survival mode and only for owners tagged neither Hero nor Slug.
		if (InstanceManager.GetInstance.GameState == GameStateType.GameSurvival &&(!StateController.Owner.CompareTag("Hero")
		    && !StateController.Owner.CompareTag("Slug")))
		{
			{
				MSEnemyData _mSEnemyData  = MSUtil.FindComponentInChildren_Parent<MSEnemyData>(this.gameObject);
				if(_mSEnemyData){
					//加分
					ScoreManager.m_Instance.SetScore(_mSEnemyData.Info.Score);
				}
			}
		}
		StateController.Owner.BroadcastMessage("Callback_OnDie", SendMessageOptions.DontRequireReceiver);
		
		PlayAnimation();
		
		// Change a player's die state
		GMessenger<MSGameObject>.Broadcast("OnDied", StateController.Owner);
		m_isDying = true;
	}

	public override void EndState()
	{
	}
	
	protected override void PlayAnimation()
	{	
		// Stop when character dies
		if (m_locomotion != null)
		{
			m_locomotion.Stop(null);
		}

		StateController.Owner.PauseController(null);
		// Apply base layer animation

		if (!string.IsNullOrEmpty(m_animType) && m_skeletonAnim.state.Data.SkeletonData.FindAnimation("Die_" + m_animType) != null)
		{
			ChangeAnimation(0, "Die_" + m_animType, false, false);
		}
		else
		{
			ChangeAnimation(0, "Die", false, false);
		}
		
		//播放角色动作音效

		//英雄
		if(GetComponent<MSHeroData>()){
			// Sounds are chosen by which data components exist, so more than one of these blocks
			// can run.
			SoundController._instance.Get(GUnitySingleton<GameStatus>.instance.Hero.SkeletonAnimationPath,"Die",0);
			SoundController._instance.Get(GUnitySingleton<GameStatus>.instance.Hero.SkeletonAnimationPath,"Fail",0);
		}
		//雪人
		if(GetComponent<MSSlugData>()){
			SoundController._instance.Get(GetComponent<MSSlugData>().Info.SkeletonAnimationPath,"Die",0);
			
		}
		//敌人
		if(GetComponent<MSEnemyData>()){
			SoundController._instance.Get(GetComponent<MSEnemyData>().Info.SkeletonAnimationPath,"Die",0);
		}

	}
	/// <summary>
	/// 设置所有碰撞体开关
	/// </summary>
	/// <param name="_enable"></param>
	protected void SetAllColledersEnabled(bool _enable)
	{
		if(m_colliders==null)
			return;
		
		for (int i = 0; i < m_colliders.Length; i++)
		{
			if (m_colliders[i] is CharacterController)
			{
				continue;
			}
			m_colliders[i].enabled = _enable;
		}
	}

}
