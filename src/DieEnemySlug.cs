/*
 * Handles an enemy's death on top of DieState. An owner whose flying component was enabled falls
 * along a cubic Bezier curve. The death animation and effect come from the enemy's data, death is
 * broadcast, and the body can be left behind as a solid block. BeginState sets up the curve and
 * preloads the effect before the base BeginState plays the animation. FixedUpdate then moves the
 * body and keeps the effect attached, and OnComplete either despawns the owner or turns its
 * colliders solid.
 */
using UnityEngine;
using System.Collections;

public class DieEnemySlug : DieState 
{
	
	private MSEnemyData m_enemyData;
	/// <summary>
	/// Curve parameter, advanced in FixedUpdate while the body is falling.
	/// </summary>
	private float _accumulateTime;
	Vector3 TargetPosition;
	Vector3 StartPosition;
	
	[SerializeField]
	private bool m_playDieEffect = true;
	
	private Transform effectTrans;
	
	private UpdateFlyHeight flyObj;
	
	private bool isFly = false;
	
	private bool m_dieEffectPlayed = false;
	
	/// <summary>
	/// Horizontal and vertical offset that bends the fall curve away from the hero.
	/// </summary>
	private Vector3 CurvesControlValue = Vector3.zero;
	
	public override void BeginState() 
	{
		m_dieEffectPlayed = false;
		flyObj = this.StateController.Owner.ComponentsObject.GetComponent<UpdateFlyHeight>();
		if(flyObj.enabled)
		{
			// The fall starts at the current position and ends 500 units lower.
			StartPosition = transform.position;
			_accumulateTime = 0f;
			TargetPosition = transform.position + new Vector3(0,-500,0);
			
			// With no hero, or the hero to the left, the offset points right. For example, a hero
			// at x 0 and the enemy at x 200 give +400, so the body arcs away from the hero.
			if(CharacterManager.Instance.ConnectHeroTarget == null 
				|| CharacterManager.Instance.ConnectHeroTarget.transform.position.x < transform.position.x)
			{
				CurvesControlValue = new Vector3(400, -250, 0);
			}
			else
			{
				CurvesControlValue = new Vector3(-400, -250, 0);
			}
			isFly = true;
		}
		else
		{
			isFly = false;
		}		
	
		m_enemyData = MSUtil.FindComponentInChildren_Parent<MSEnemyData>(gameObject);
		if(m_enemyData.Info.DieEffect != null && m_enemyData.Info.DieEffect != string.Empty)
		{
			EffectManager.GetInstance.perLoadEffect(m_enemyData.Info.DieEffect);
		}
		
		// The base BeginState calls this class's PlayAnimation, which disables flyObj, so isFly
		// had to be decided above, before that happens.
		base.BeginState();
		
		
		GMessenger.Broadcast("EnemyDie");
		
		LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast","EnemyDie");
		
		
		if (m_enemyData != null)
		{
			m_enemyData.NoticeOnDeathEnter();
		}
	}
	
	protected override void OnComplete(object _sender, Spine.CompleteArgs _args) 
	{
		if (!StateController.Owner.IsDead)	//死掉才不會跑
		{
			return;
		}
		
		// With DeadBolck the clip loops and completes on every loop, so this flag makes the
		// cleanup run only once.
		if (m_isDead)
		{
			return;
		}
		
		DespawnWeapons();
		
		if ( (m_enemyData != null) && m_enemyData.Info.DeadBolck)
		{
			// Leaves the body in the scene with its colliders solid instead of despawning it.
			addSlugBlock();
		}
		else
		{
			SpawnManager.Despawn("MSGameObject", StateController.Owner.CachedTrans, true);
			EnableDefaultState();
		}
		
		m_isDead = true;
	}
	
	private void addSlugBlock()
	{
		if (m_colliders == null)
		{
			return;
		}
		for (int i = 0; i < m_colliders.Length; i++)
		{
			if (m_colliders[i] is CharacterController)
			{
				continue;
			}
			
			m_colliders[i].enabled = true;
			m_colliders[i].isTrigger = false;
		}
	}
	
	protected override void PlayAnimation() 
	{
	
		if (m_locomotion != null)
		{
			m_locomotion.Stop();
		}
		if(flyObj !=null)
		{
			IgnoreGameObjectManger.Instance.IgnoreFloorCollisions(this.StateController.Owner);
			flyObj.enabled = false;	//飛行停止，由貝茲曲線計算每個Frame位置		
		}
		this.StateController.Owner.PauseController();
		bool _loop = false;
		// DeadBolck bodies keep looping the death clip because they stay in the scene.
		if( (m_enemyData != null) && m_enemyData.Info.DeadBolck)
		{
			_loop = true;
		}
		
		if(m_enemyData.Info.DieAni != null && m_enemyData.Info.DieAni != string.Empty)
		{
			ChangeAnimation(0, m_enemyData.Info.DieAni, _loop);
		}
		else
		{
			ChangeAnimation(0,"Die",_loop);
		}
		
		if(GetComponent<MSSlugData>())
			SoundController._instance.Get(GetComponent<MSSlugData>().Info.SkeletonAnimationPath,"Die");

		if(GetComponent<MSEnemyData>())
			SoundController._instance.Get(GetComponent<MSEnemyData>().Info.SkeletonAnimationPath,"Die");
		
		if (m_playDieEffect && !m_dieEffectPlayed)
		{
			if(EffectManager.GetInstance)
			{
				if(m_enemyData.Info.DieEffect != null && m_enemyData.Info.DieEffect != string.Empty)
				{
					MasterAudio.PlaySound("e_explosion");
					effectTrans = EffectManager.GetInstance.CreateEffect(m_enemyData.Info.DieEffect,
					   new Vector3(transform.position.x, transform.position.y, transform.position.z-10), 0);
				}
				else
				{
					// With no configured effect, a coroutine spawns a series of explosions
					// instead.
					StartCoroutine("DespawnTime");
				}
			}
			// Set so that replaying the death does not spawn the effect again.
			m_dieEffectPlayed = true;
		}
	}
	private void FixedUpdate()
	{
		if(effectTrans != null)
		{
			// Keeps the effect on the body, 10 units closer in z.
			effectTrans.position = new Vector3(transform.position.x, transform.position.y, transform.position.z-10);
		}
		if(! IsGround() && isFly)
		{
			// Adds 1.5 × deltaTime per step, so a 0.02-second step adds 0.03 and the parameter
			// reaches 1 after about 0.67 seconds. The fall stops only when IsGround reports
			// ground.
			_accumulateTime += 300f* Time.deltaTime*0.005f;
			Vector3 goTo = GBezier.CubicBezier2D(StartPosition,TargetPosition,StartPosition,StartPosition + CurvesControlValue,_accumulateTime);
			transform.position = goTo;
		}
	}
	
	IEnumerator DespawnTime()
	{
		MasterAudio.PlaySound("e_explosion");
		// Eight explosions 0.3 seconds apart, each offset randomly by ±100 in x and 0 to 200
		// upward, at a fixed z of -10.
		for(int i = 0 ; i < 8 ; i  ++)
		{
			yield return new WaitForSeconds(0.3f);
			float rangeX = Random.Range(-100f,100f);
			float rangeY = Random.Range (0f, 200f);
			EffectManager.GetInstance.CreateEffect(
				"FX_Explosion_06_Big_Boss",
				new Vector3(transform.position.x + rangeX, transform.position.y + rangeY, -10), 0);
		}
	}
	
	//地板判斷
	protected bool IsGround()
	{
		// Without locomotion this reports ground, so the curved fall never moves the body.
		if (m_locomotion == null)
		{
			return true;
		}
		
		// Casts from the owner's center down half the character height, only against the
		// DetectRayGround layer, and the hit collider must also be tagged Ground.
		Ray _ray = new Ray(this.StateController.Owner.Center.position, Vector3.down);
		RaycastHit _rayHit;
		int _layerMask = 1 << LayerMask.NameToLayer("DetectRayGround");
		if (Physics.Raycast(_ray.origin, _ray.direction, out _rayHit, m_locomotion.CharacterHeight/2, _layerMask))
		{
			if (_rayHit.collider.CompareTag("Ground"))
			{
				return true;
			}
		}		
		return false;
	}
}
