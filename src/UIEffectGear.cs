/*
 * Plays a gear animation with sparks, then after a delay passed as Show's data freezes the
 * animation, hides the sparks and shows a success effect. Awake sets the render queues so the
 * sparks (3420) draw before the animation (3430), and the animation draws before the success
 * effect (3440).
 */
using UnityEngine;
using System.Collections;

public class UIEffectGear : UIEffect {

	public float effectTime = 3.0f;
	public SkeletonAnimation skeletonAnim;
	
	public GameObject successEffect;
	public GameObject sparksEffect;

	void Awake()
	{
		if(skeletonAnim){
			skeletonAnim.renderer.sharedMaterial.renderQueue = 3430;
		}

		for(int i=0; i<sparksEffect.transform.childCount; i++){
			sparksEffect.transform.GetChild (i).renderer.sharedMaterial.renderQueue = 3420;
		}

		if(successEffect)
		{
			successEffect.renderer.sharedMaterial.renderQueue = 3440;
			for(int i=0; i<successEffect.transform.childCount; i++){
				successEffect.transform.GetChild(i).renderer.sharedMaterial.renderQueue = 3440;
			}
		}
	}

	public override void Show (object data)
	{
		if(skeletonAnim){
			skeletonAnim.Initialize();
			skeletonAnim.state.SetAnimation(0, "Gear", false);
			skeletonAnim.timeScale = 1;
		}
		
		if(sparksEffect){
			sparksEffect.SetActive (true);
		}
		
		if(successEffect){
			successEffect.SetActive(false);
		}

		// data must be a boxed float for this cast to succeed. For example, Show(1.5f) waits 1.5
		// seconds before the swap.
		StartCoroutine(DelayShowEffect((float)data));
	}

	IEnumerator DelayShowEffect(float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		if(skeletonAnim){
			// A time scale of 0 holds the animation on its current frame.
			skeletonAnim.timeScale = 0f;
		}
		
		if(sparksEffect){
			sparksEffect.SetActive(false);
		}
		
		if(successEffect){
			successEffect.SetActive(true);
		}
	}
}
