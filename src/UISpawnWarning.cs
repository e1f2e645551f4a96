/*
 * Fades in a spawn-warning panel. Show waits delayStart seconds in scaled time, then restarts the
 * attached TweenAlpha from its beginning; FastShow does the same at once. Both force the UIPanel
 * alpha to 1 first, and both do nothing when no TweenAlpha is attached.
 */
using UnityEngine;
using System.Collections;

public class UISpawnWarning : MonoBehaviour {
	[HideInInspector]
	public float delayStart = 2.0f;
	
	public void Show() 
	{
		StartCoroutine(DelayShow());
	}
	
	IEnumerator DelayShow()
	{
		yield return new WaitForSeconds(delayStart);
		
		if(GetComponent<TweenAlpha>())
		{
			GetComponent<UIPanel>().alpha = 1.0f;
			GetComponent<TweenAlpha>().ResetToBeginning();
			GetComponent<TweenAlpha>().PlayForward();
		}
	}
	
	public void FastShow()
	{
		if(GetComponent<TweenAlpha>())
		{
			GetComponent<UIPanel>().alpha = 1.0f;
			GetComponent<TweenAlpha>().ResetToBeginning();
			GetComponent<TweenAlpha>().PlayForward();
		}
	}
	

}
