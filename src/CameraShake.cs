/*
 * Shakes the attached transform around the local position recorded when Shake is called. While
 * intensity is positive, each Update places the transform at that origin plus a small random
 * offset on all three axes. It then adds a larger offset, scaled by c_intensity, on the chosen
 * axis or axes. Intensity drops by the decay rate times frame time, and the transform snaps back
 * to the recorded position and rotation once it reaches zero. The static _instance points to the
 * most recently enabled component.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    private const float c_intensity = 300f;

    public enum Axis { X, Y, Both }

    public static CameraShake _instance;
    public float shake_decay;
    public float shake_intensity;
    public Vector3 initPosition;

    private Vector3 originPosition;
    private Quaternion originRotation;
    private Axis m_axis = Axis.Both;

    void OnEnable()
    {
        _instance = this;
    }

    void Update()
    {
        if (shake_intensity <= 0f)
            return;

        // Frames with no elapsed time, such as while the time scale is zero, neither move the
        // camera nor reduce intensity.
        if (Time.deltaTime <= 0f)
            return;

        Vector3 pos = originPosition + UnityEngine.Random.insideUnitSphere * shake_intensity;

        switch (m_axis)
        {
            case Axis.Both:
                // With the default intensity of 0.08, this extra term can move x by up to 0.08 ×
                // 300 = 24 units, far more than the 0.08 sphere offset.
                pos.x += UnityEngine.Random.insideUnitSphere.x * shake_intensity * c_intensity;
                pos.y += UnityEngine.Random.insideUnitSphere.y * shake_intensity * c_intensity;
                break;
            case Axis.X:
                pos.x += UnityEngine.Random.insideUnitSphere.x * shake_intensity * c_intensity;
                break;
            case Axis.Y:
                pos.y += UnityEngine.Random.insideUnitSphere.y * shake_intensity * c_intensity;
                break;
        }

        transform.localPosition = pos;

        // With the defaults, a decay of 0.05 per second brings an intensity of 0.08 to zero in
        // about 1.6 seconds.
        shake_intensity -= shake_decay * Time.deltaTime;
      
        if (shake_intensity <= 0.00f)
        {
            // The end state snaps back to the position recorded by Shake, so the camera returns
            // to where it rested before the shake began.
            transform.localPosition = originPosition;
            transform.rotation = originRotation;
        }
    }

    public void Shake(Axis _axis, float _intensity = 0.08f, float _decay = 0.05f)
    {
        // A shake that is still running is restored first, so the newly recorded origin is the
        // resting pose rather than a displaced one.
        if (shake_intensity > 0f)
        {
            transform.localPosition = originPosition;
            transform.rotation = originRotation;
        }
        
        m_axis = _axis;
        originPosition = transform.localPosition;
        originRotation = transform.rotation;
        shake_intensity = _intensity;
        shake_decay = _decay;
    }
}
