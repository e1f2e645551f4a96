/*
 * After the delay passed to LifeTime, a coroutine started by name hands this object back to
 * Spawner.
 */
using UnityEngine;
using System.Collections;

public class SelfDestroy : MonoBehaviour 
{
	public float destroyTime = 1;

	public void LifeTime(float destroyTime)
	{
		StartCoroutine("Delete", destroyTime);
	}
	
	IEnumerator Delete(float destroyTime)
	{ 
		yield return new WaitForSeconds(destroyTime); 
		Spawner.Despawn(gameObject);
	}
}
