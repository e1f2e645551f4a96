/*
 * Replaces any existing controllers on this object with a newly added SlugController.
 */
using UnityEngine;

public class SlugControllerBinder : MSControllerBinderBase
{
    public override MSControllerBase Bind()
    {
        DestroyAllExistingControllers();
        return gameObject.AddComponent<SlugController>();
    }
}
