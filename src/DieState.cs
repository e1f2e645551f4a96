/*
 * Handles death for any owner. BeginState stops debuffs, adds survival-mode score for owners that
 * are not heroes or slugs, notifies the owner's components and the messenger, and plays a one-shot
 * Die clip with the controller paused. When a Spine animation completes after the owner is dead,
 * OnComplete despawns the weapons and the owner. m_isDying and m_isDead keep the entry and the
 * cleanup from repeating, and both are reset in OnEnable.
 */
using UnityEngine;
using Spine;

public class DieState : MSState
{
	protected bool m_isDying;
	protected bool m_isDead;
	
	protected Collider[] m_colliders;

	protected override void Awake() 
	{ 
		StateType = StateType.Die; 
		
		// Colliders are gathered once, including those on children, so SetAllColledersEnabled and
		// subclasses act on this set.
		m_colliders = gameObject.GetComponentsInChildren<Collider>();
	}
	
	protected override void OnEnable()
	{
		base.OnEnable();
		
		m_isDying = false;
		m_isDead = false;
	}
	
	public override void InitializeAfterLoadData()
	{
		 base.InitializeAfterLoadData();
		
		m_locomotion = MSUtil.FindComponentInChildren_Parent<Locomotion>(gameObject);
			
		if(m_skeletonAnim.state != null)
		{
			// Handlers are hooked only when the animation state already exists at this point.
			m_skeletonAnim.state.Complete += this.OnComplete;	//結尾事件判定,如果為0會error
			m_skeletonAnim.state.Event += this.OnEvent;	//結尾事件判定,如果為0會error
		}
		SetAllColledersEnabled(true);
		
	}
	
	protected virtual void OnEvent(object _sender, Spine.EventTriggeredArgs _args)
	{
		if (_args.Event.Data.Name.Contains("Event_Shake"))
		{
			CameraShake._instance.Shake (CameraShake.Axis.Both , 0.04f, .05f);
		}
	}
	
	
	/// <summary>
	/// Runs for every completed clip. The IsDead check keeps clips that finish before death from
	/// despawning the owner, and m_isDead keeps the cleanup to one run.
	/// </summary>
	protected virtual void  OnComplete(object _sender, Spine.CompleteArgs _args) 
	{
		if (!StateController.Owner.IsDead)	//死掉才不會跑
		{
			return;
		}
		
		if (m_isDead)
		{
			return;
		}
		

		DespawnOwner();
			
		EnableDefaultState();
		m_isDead = true;
	}
	
	protected void DespawnOwner()
	{
		DespawnWeapons();
		
		// Hero- and Slug-tagged owners are only deactivated; every other owner goes back to the
		// "MSGameObject" pool.
		if(StateController.Owner.CompareTag("Hero")|| StateController.Owner.CompareTag("Slug"))
		{
			StateController.Owner.gameObject.SetActive(false);
		}
		else	
		{
			SpawnManager.Despawn("MSGameObject", StateController.Owner.CachedTrans,true);
		}
	}
	
	protected void DespawnWeapons()
	{
		
		MSWeapon[] _weapons = StateController.Owner.GetComponentsInChildren<MSWeapon>();
		
		
		if (_weapons != null)
		{
			for (int i = 0; i < _weapons.Length; i++)
			{
				// Only active weapons flagged isSpawnManager return to the "MSWeapon" pool; the
				// rest stay attached.
				if (_weapons[i].isSpawnManager)
				{
					if(!_weapons[i].gameObject.activeSelf)
						continue;
					SpawnManager.Despawn("MSWeapon", _weapons[i].transform, true);
				}
			} 
		}
	}
	
	//播放受擊
	protected override void CreateAnimationName() { }
	
	public override void BeginState() 
	{		
		if (m_isDying)	//轉圈圈播好幾次
		{
			return;
		}
		
		var _debuff = StateController.Owner.ComponentsObject.GetComponent<ActionDebuff>();
		if(_debuff != null)
		{
			_debuff.AllStop();
		}
		
		if(InstanceManager.GetInstance.GameState == GameStateType.GameSurvival)
		{
			if(!StateController.Owner.CompareTag("Hero") && !StateController.Owner.CompareTag("Slug"))
			{
				
				MSEnemyData _mseInfoForScore = MSUtil.FindComponentInChildren_Parent<MSEnemyData>(gameObject);
				if(_mseInfoForScore != null)
				{
					ScoreManager.m_Instance.SetScore(_mseInfoForScore.Info.Score);
				}
			}
		}

		// BroadcastMessage reaches the owner and all its children, and DontRequireReceiver avoids
		// an error when none handles it.
		StateController.Owner.BroadcastMessage("Callback_OnDie", SendMessageOptions.DontRequireReceiver);
		
		PlayAnimation();
		
		// The animation starts before listeners hear about the death.
		GMessenger<MSGameObject>.Broadcast("OnDied", StateController.Owner);
		
		
		m_isDying = true;
	}
	
	public override void EndState() 
	{
	}
	
	protected override void PlayAnimation()
	{
		if (m_locomotion != null)
		{
			m_locomotion.Stop();
		}
		
		StateController.Owner.PauseController();
		
        ChangeAnimation(0, "Die", false);
        
        // Heroes play both a Die and a Fail sound. An object carrying several data components
        // plays one sound per component.
        if(GetComponent<MSHeroData>())
		{
			SoundController._instance.Get(GUnitySingleton<GameStatus>.instance.Hero.SkeletonAnimationPath,"Die");
			SoundController._instance.Get(GUnitySingleton<GameStatus>.instance.Hero.SkeletonAnimationPath,"Fail");
		}
		if(GetComponent<MSSlugData>())
			SoundController._instance.Get(GetComponent<MSSlugData>().Info.SkeletonAnimationPath,"Die");

		if(GetComponent<MSEnemyData>())
			SoundController._instance.Get(GetComponent<MSEnemyData>().Info.SkeletonAnimationPath,"Die");
	}
	
	protected void SetAllColledersEnabled(bool _enable)
	{
		if (m_colliders == null)
		{
			return;
		}
		
		for (int i = 0; i < m_colliders.Length; i++)
		{
			// CharacterController is a Collider too, and it is left out so its enabled state is
			// never changed here.
			if (m_colliders[i] is CharacterController)
			{
				continue;
			}
			m_colliders[i].enabled =_enable;
		}
	}
}
