/*
 * Animation events switch on the effect objects one per call in array order, wrapping back to the
 * first; ending the effect or disabling the component switches them all off.
 */
using UnityEngine;

public class AnimationEvent : MonoBehaviour
{
	public GameObject[] EffectObject;
	public GameObject[] EffectObjectSub;
	private int i = 0;
	public float DelayTimeSub;

	public GameObject sendOb;
	public string sendFunc;

	public void EffectStart()
	{
		if (EffectObject[i] != null)
			EffectObject[i].gameObject.SetActive(true);
		// Null entries still use up a step, so with three entries the calls hit 0, 1, 2, then 0
		// again.
		i++;
		if (i >= EffectObject.Length)
			i = 0;
	}
	public void EffectEnd()
	{
		i = 0;
		for (int a = 0; a < EffectObject.Length; a++)
		{
			if (EffectObject[a] != null)
				EffectObject[a].gameObject.SetActive(false);
		}
	}

	public void EffectMessage()
	{
		if(sendOb)
		{
			sendOb.SendMessage(sendFunc);
		}
	}
	
	void OnDisable()
	{
		EffectEnd();
	}
}
