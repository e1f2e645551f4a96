/*
 * Carries the clip's playback time across disable and enable: it records the clip time on disable
 * and resumes at that time plus the time spent disabled.
 */
using UnityEngine;

/// <summary>
/// OnEnable 시 Animation 을 재실행한다.
/// </summary>
public class GAnimationPlayer : MonoBehaviour
{
    [SerializeField]
    private AnimationClip _clip;
    private float _animTimeOnDisable;
    private float _disableTime = -1f;

    void OnEnable()
    {
        if (_clip == null)
        {
            return;
        }

        if (animation == null)
        {
            return;
        }

        // Example: disabled at clip time 1.2 when Time.time was 10 and enabled again at 13, the
        // clip plays from 4.2. The first enable starts at 0.
        float timeTransfer = _disableTime < 0 ? 0 : (Time.time - _disableTime); 
        animation[_clip.name].time = _animTimeOnDisable + timeTransfer;
        animation.Play(_clip.name);
    }

    void OnDisable()
    {
        _disableTime = Time.time;
        if (_clip == null)
        {
            return;
        }

        if (animation == null)
        {
            return;
        }

        _animTimeOnDisable = animation[_clip.name].time;
    }
}
