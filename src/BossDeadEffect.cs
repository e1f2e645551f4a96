/*
 * After delayTime seconds from each enable, spawns the named effect at this object's position,
 * adding the FX_ prefix when the name lacks it.
 */
using UnityEngine;
using System.Collections;

public class BossDeadEffect : MonoBehaviour {
	
	public string EffectName;
	
	public string SoundName;

	public float delayTime;

	void OnEnable()
	{
		StartCoroutine ("DespawnTime");
	}

	private IEnumerator DespawnTime()
	{
		yield return new WaitForSeconds(delayTime);
		if(!EffectName.Contains("FX_")){
			EffectName = "FX_"+ EffectName;
		}
		EffectManager.GetInstance.CreateEffect (EffectName, new Vector3(transform.position.x,transform.position.y,transform.position.z),0);
	}
}
