/*
 * Holds Unity's visibility callbacks for this object, with both bodies doing nothing.
 */
using UnityEngine;

public class CameraInOutNotifier : MSComponent {
        
    private void OnBecameVisible()
    {
    }

    private void OnBecameInvisible()
    {
    }
}
