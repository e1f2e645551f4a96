/*
 * Returns a pooled effect to the EffectPool spawn pool when it finishes. That happens when the
 * child Spine animation named by the skeleton's animationName completes, or when the child
 * particle system has stopped. Both paths check IsSpawned first, so an instance is despawned only
 * while the pool still counts it as spawned.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;

public class ParticleObject : MonoBehaviour
{
	SkeletonAnimation _effectSkeletonAni;
	ParticleSystem _particleSystem;
	void Awake()
	{		
		_effectSkeletonAni = transform.GetComponentInChildren<SkeletonAnimation>();
		_particleSystem = transform.GetComponentInChildren<ParticleSystem>();
		if(null != _effectSkeletonAni)
		{

			_effectSkeletonAni.state.Complete += delegate(object sender, Spine.CompleteArgs e) 
			{ 
				if(sender.ToString() == _effectSkeletonAni.animationName)
				{
					StartCoroutine ("DespawnTime", 0f);       		
				}
			};
		}
	}


	void OnEnable () 
	{
		// Awake has already cached any skeleton, so this branch runs only when none was found
		// then. It searches again, initializes the skeleton and starts its configured animation.
		if(null == _effectSkeletonAni)
		{
			_effectSkeletonAni = transform.GetComponentInChildren<SkeletonAnimation>();
			if(_effectSkeletonAni)
			{
				_effectSkeletonAni.Initialize();
				_effectSkeletonAni.state.SetAnimation (0, _effectSkeletonAni.animationName, _effectSkeletonAni.loop);
			}
		}
	}

	void FixedUpdate () 
	{		
		if( null != _particleSystem && _particleSystem.isStopped)
		{
			if(PoolManager.Pools["EffectPool"].IsSpawned(transform))
			{
				PoolManager.Pools["EffectPool"].Despawn(transform);
			}
			return;
		}
	}

	void OnTriggerEnter(Collider other) 
	{
	}

	IEnumerator DespawnTime(float t)
	{
		yield return new WaitForSeconds(t);
		if(PoolManager.Pools["EffectPool"].IsSpawned(transform))
		{
			PoolManager.Pools["EffectPool"].Despawn(transform);
		}
	}	
}
