/*
 * Each time the object is enabled, plays once a skeleton animation named after a star count. Awake
 * raises the render queue of its renderers to 3800 so they draw late.
 */
using UnityEngine;

public class UIEffectGacha : UIEffect {

	public float effectTime = 3.0f;
	public SkeletonAnimation skeletonAnim;

	void Awake()
	{
		if(skeletonAnim){
			skeletonAnim.Initialize();
			skeletonAnim.renderer.sharedMaterial.renderQueue = 3800;
		}

		if(effectCooltime){
			effectCooltime.renderer.sharedMaterial.renderQueue = 3800;
		}
	}

	void OnEnable()
	{
		Show(1);
	}

	public override void Show (object data)
	{
		base.Show (data);

		if(data is int)
		{
			int starCount = (int)data;
			if(skeletonAnim){
				skeletonAnim.Initialize();		
				// An int of 3 plays the animation named "3Star". Data that is not an int only
				// switches the object on.
				skeletonAnim.state.SetAnimation(0, starCount+"Star", false);
				skeletonAnim.state.Complete += delegate {
				};
			}
		}
	}

	public Transform effectCooltime;
}
