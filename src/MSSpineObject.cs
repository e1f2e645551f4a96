/*
 * Wraps one Spine SkeletonAnimation, initializing it on demand and switching track 0 only when the
 * requested animation differs.
 */
using UnityEngine;

public class MSSpineObject : MSObject {
    public SkeletonAnimation skeletonAnim;

	public override void Initialize ()
    {
        skeletonAnim.Initialize();
	}

    protected virtual void SwapAnimation(string animName, bool loop)
    {
        if (skeletonAnim.animationName != animName)
        {
            skeletonAnim.state.SetAnimation(0, animName, loop);
        }
    }
}
