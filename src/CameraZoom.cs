/*
 * Exposes a camera's orthographic size as Depth and its position relative to its parent as
 * Position; Awake must run before either is used, since it caches the transform, parent and
 * Camera.
 */
using UnityEngine;

/// <summary>
/// http://answers.unity3d.com/questions/498842/zoom-in-and-out-camera.html
/// </summary>
public class CameraZoom : MonoBehaviour
{
    private Transform _cachedTrans;
    private Transform _parentTrans;
    private Camera _cam;

    public float Depth
    {
        get { return _cam.orthographicSize; }
        set { _cam.orthographicSize = value; }
    }

    public Vector3 Position
    {
        get { return _cachedTrans.localPosition; }
        set
        {
            // A world point is converted into the parent's local space and z is zeroed, so the
            // camera stays in the parent's plane.
            var _pos = _parentTrans.InverseTransformPoint(value);
            _pos.z = 0f;
            _cachedTrans.localPosition = _pos;
        }
    }

    void Awake()
    {
        _cachedTrans = this.transform;
        _parentTrans = _cachedTrans.parent;
        _cam = this.GetComponent<Camera>();
    }

    public void On()
    {

    }

    public void Off()
    {
        // HOTween tweens localPosition back to the parent's origin over 0.5 seconds.
        Holoville.HOTween.HOTween.To
        (
            this.transform,
            0.5f,
            "localPosition",
            Vector3.zero
        );
    }
}
