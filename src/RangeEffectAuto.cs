/*
 * Each time the object is enabled, spawns EffectCount effects through EffectManager, one every
 * delayTime seconds, at random points over this object's collider size.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RangeEffectAuto : MonoBehaviour
{
    public string EffectName;
	public string SoundName;
    public int EffectCount;
	public float delayTime;

	private float currentTime;
	private Vector3 EffectRange;

	private void OnEnable()
	{
		EffectRange = GetComponent<Collider>().bounds.size;
		StartCoroutine ("DespawnTime");
	}
	
	IEnumerator DespawnTime()
	{
		for(int i = 0; i < EffectCount; i ++)
		{
			yield return new WaitForSeconds(delayTime);


			// Offsets run from 0 to the bounds size, measured from transform.position; for
			// example, size 4 gives x between position.x and position.x + 4.
			float rangeX = UnityEngine.Random.Range(0.0f, EffectRange.x);
			float rangeY = UnityEngine.Random.Range(0.0f, EffectRange.y);

			// The prefix is stored back, so it is added only once.
			if(!EffectName.Contains("FX_"))
			{
				EffectName = "FX_" + EffectName;
			}
			
			EffectManager.GetInstance.CreateEffect(EffectName, new Vector3(transform.position.x + rangeX, transform.position.y + rangeY, transform.position.z), 0.0f);
		}
	}
}
