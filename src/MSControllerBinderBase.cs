/*
 * An abstract component whose subclasses attach a controller in Bind. The helper removes every
 * MSControllerBase that MSUtil's lookup returns for this object.
 */
using UnityEngine;

public abstract class MSControllerBinderBase : MonoBehaviour
{
    public abstract MSControllerBase Bind();

    protected void DestroyAllExistingControllers()
    {
        MSControllerBase[] controllers = MSUtil.FindComponentsInChildren_Parent<MSControllerBase>(gameObject);
        if (controllers == null)
        {
            return;
        }

        for (int i = 0; i < controllers.Length; i++)
        {
            // Destroy is deferred to the end of the frame, so the destroyed controllers still
            // exist for the rest of this frame.
            Destroy(controllers[i]);
        }
    }
}
