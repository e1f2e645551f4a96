/*
 * Binding adds a PVPSlugController to this object and returns it.
 */
using UnityEngine;

public class PVPSlugControllerBinder : SlugControllerBinder
{
	public override MSControllerBase Bind()
	{
		return gameObject.AddComponent<PVPSlugController>();
	}
}
