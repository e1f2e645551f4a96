/*
 * Holds two slugs, a particle transform and an animation; OnEnable is empty.
 */
using UnityEngine;

public class SlugTeleportController : MonoBehaviour
{
	
	public MSSlug slug;
	public MSSlug nextSlug;
	public Transform particleTrans;
	public SkeletonAnimation  skeletonAnim;
	
	void OnEnable()
	{
	}
}
