/*
 * Each time the object is enabled, replays the UI_Icon_Cooltime skeleton animation once. Awake
 * first raises its renderers' render queue to 3800.
 */
using UnityEngine;

public class UIEffectSkillCooltime : UIEffect {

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
		// The argument's value is ignored, since Show plays the same animation for any data.
		Show(true);
	}
	
	public override void Show (object data)
	{
		base.Show (data);
		
		if(skeletonAnim){
			skeletonAnim.Initialize();		
			skeletonAnim.state.SetAnimation(0, "UI_Icon_Cooltime", false);
		}
	}
	
	public Transform effectCooltime;
}
