/*
 * MSObject module that shows a player in UI. MSAwake takes the MSPlayer's SkeletonAnimation.
 * Initialize deactivates each direct child, then reactivates the skeleton and sets its shared
 * material to render queue 3400.
 */
using UnityEngine;

public class UIPlayer : MSObject
{
	private SkeletonAnimation skeletonAnim;
	private MSPlayer player;   	

    protected override void MSAwake()
    {
       	base.MSAwake();
		player = GetComponent<MSPlayer>();
		skeletonAnim = player.skeletonAnim;

	}
    
    public override void Initialize()
    {
    	base.Initialize();

    	foreach(Transform child in GetComponentInChildren<Transform>())
			child.gameObject.SetActive(false);
    	
		skeletonAnim.gameObject.SetActive(true);
		// Changes the shared material, so every renderer using it gets queue 3400.
		skeletonAnim.renderer.sharedMaterial.renderQueue = 3400;    	
    }
}
