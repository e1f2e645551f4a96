/*
 * Static helpers over the PathologicalGames pools named MSBullet and MSEffect. They preload
 * instances through MSObjectGenerator, spawn and despawn transforms, and check whether a transform
 * is currently out of its pool. Timed despawns run as coroutines on the singleton instance, so
 * that instance must exist in the scene. A lookup that finds no pool does nothing rather than
 * fail.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class SpawnManager : GUnitySingleton<SpawnManager>
{
    
    /// <summary>
    /// Generates all count bullets before returning any of them, so the pool cannot hand back an
    /// instance that was just despawned and each call makes a new one. A null result ends
    /// preloading at once, and an empty name does nothing.
    /// </summary>
    public static void PreloadBullet(string name, int count = 1)
    {
        if (!string.IsNullOrEmpty(name))
        {
            GameObject bulletObject = null;

            System.Collections.Generic.List<GameObject> bulletObjects =
                new System.Collections.Generic.List<GameObject>();

            for (int i = 0; i < count; ++i)
            {
                bulletObject = MSObjectGenerator.Instance.GenerateBullet(name);

                if (bulletObject == null)
                    return;

                bulletObjects.Add(bulletObject);
            } // end of for loop

            for (int j = 0; j < bulletObjects.Count; ++j)
            {
                bulletObject = bulletObjects[j];

                // Objects whose auto-despawner has IsDisableDespawn set are only deactivated,
                // instead of being returned to the MSBullet pool.
                if (bulletObject.GetComponent<GObjectAutoDespawner>() &&
                    bulletObject.GetComponent<GObjectAutoDespawner>().IsDisableDespawn)
                {
                    bulletObject.SetActive(false);
                } else
                    DespawnBullet(bulletObject.transform);
            } // end of for loop
        } // end if
    } // end function PreloadBullet

    /// <summary>
    /// Uses the same two-pass scheme as PreloadBullet, for the MSEffect pool.
    /// </summary>
    public static void PreloadEffect(string name, int count = 1)
    {
        if (!string.IsNullOrEmpty (name)) {
			GameObject effectObject =  null;

			System.Collections.Generic.List<GameObject> effectObjects = 
				new System.Collections.Generic.List<GameObject>();

			for(int i = 0;i < count;++i)
			{
				effectObject =  MSObjectGenerator.Instance.GenerateEffect(name);

				if(effectObject == null)
					return;

				effectObjects.Add(effectObject);
			} // end of for loop

			for(int j = 0;j < effectObjects.Count;++j)
			{
				effectObject =  effectObjects[j];
				
				if(effectObject.GetComponent<GObjectAutoDespawner>() &&
				   effectObject.GetComponent<GObjectAutoDespawner>().IsDisableDespawn)
				{
					effectObject.SetActive(false);
				} else 
			    	DespawnEffect(effectObject.transform);
        	} // end of for loop
		} // end if
    } // end function PreloadEffect

	public static void DespawnBullet(Transform trans)
	{
		Despawn ("MSBullet", trans);
	} // end function DespawnBullet

	public static void DespawnEffect(Transform trans)
	{
		Despawn ("MSEffect", trans);
	} // end function DespawnEffect
	public static void SpawnEffect(Transform trans)
	{
		Spawn( EPoolTypes.MSEffect, trans);
	} // end function SpawnEffect

	/// <summary>
	/// Only MSEffect and MSBullet are handled. Any other type, a missing pool or a transform that
	/// is already spawned leaves things unchanged.
	/// </summary>
	public static void Spawn(EPoolTypes type, Transform trans)
	{
		SpawnPool pool = null;
		
		if(type == EPoolTypes.MSEffect)
		{
			PoolManager.Pools.TryGetValue ("MSEffect", out pool);
		} else if(type == EPoolTypes.MSBullet)
		{
			PoolManager.Pools.TryGetValue ("MSBullet", out pool);
		}

		if(pool != null && !pool.IsSpawned(trans))
			pool.Spawn(trans);

	} // end function Spawn

    /// <summary>
    /// Returns false when no pool exists.
    /// </summary>
    public static bool IsDespawn(EPoolTypes type, Transform trans)
    {
        // Returns true only when the matching pool exists and does not list the transform as
        // spawned. Other types fall through to false.
        SpawnPool pool = null;

        if (type == EPoolTypes.MSEffect)
        {
            PoolManager.Pools.TryGetValue("MSEffect", out pool);
        } else if (type == EPoolTypes.MSBullet)
        {
            PoolManager.Pools.TryGetValue("MSBullet", out pool);
        }

        if (pool != null)
        {
			return !pool.IsSpawned(trans);
        }

        return false;
    } // end function IsDespawn

	/// <summary>
	/// Waits time seconds, then returns the transform to the MSBullet pool. It is started by the
	/// timed Despawn overload.
	/// </summary>
	public IEnumerator DespawnBullet(Transform trans, float time)
	{
		yield return new WaitForSeconds(time);
				
		Despawn("MSBullet", trans);

	} // end function DespawnBullet

	public IEnumerator DespawnEffect(Transform trans, float time)
	{
		yield return new WaitForSeconds(time);
		
		Despawn("MSEffect", trans);
		
	} // end function DespawnEffect


	public static void Despawn(EPoolTypes type, Transform trans)
	{
        switch (type)
        {
            case EPoolTypes.MSBullet:
                DespawnBullet(trans);
                break;
            case EPoolTypes.MSEffect:
                DespawnEffect(trans);
                break;
        }

	} // end function Despawn

	/// <summary>
	/// Needs the singleton instance to host the coroutine. Types other than bullet and effect start
	/// nothing.
	/// </summary>
	public static void Despawn(EPoolTypes type, Transform trans, float time)
	{
		switch(type)
		{
            case EPoolTypes.MSBullet:
                instance.StartCoroutine(instance.DespawnBullet(trans, time));
                break;
            case EPoolTypes.MSEffect:
                instance.StartCoroutine(instance.DespawnEffect(trans, time));
                break;
		}
	} // end function Despawn


	/// <summary>
	/// Despawns only if a pool with that name already exists.
	/// </summary>
	public static void Despawn(string poolName, Transform trans, bool createPoolIfNone = true)
	{
		SpawnPool pool = null;
		PoolManager.Pools.TryGetValue(poolName,out pool);
		
		if (createPoolIfNone && pool == null)
		{
		}

		if(pool != null)
			pool.Despawn(trans);
	} // end function Despawn

	/// <summary>
	/// Uses the same lookup as Despawn, without the createPoolIfNone flag.
	/// </summary>
	public static void DespawnInEditor(string poolName, Transform trans)
	{
		SpawnPool pool = null;
		PoolManager.Pools.TryGetValue(poolName,out pool);
		
		if(pool != null)
			pool.Despawn(trans);
	}
	
	

}
