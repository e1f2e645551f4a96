/*
 * Keeps a Spine skeleton in the children playing a looping Stand, and returns to Stand after any
 * one-shot animation completes. OnEnable hooks the state's Complete event and starts Stand.
 * PlayAnimation checks that the name exists in the skeleton data and records whether it loops.
 * OnComplete restores Stand only when the last request was non-looping.
 */
using UnityEngine;
using Spine;

public class GObjectAniDetail : MonoBehaviour
{
    SkeletonAnimation m_mode;
    bool isLoop;


    void Awake()
    {
        m_mode = GetComponentInChildren<SkeletonAnimation>();
    }

    void OnEnable()
    {
        if (m_mode != null && m_mode.state != null)
        {
            // Removing before adding keeps a single subscription across repeated enables.
            m_mode.state.Complete -= new System.EventHandler<Spine.CompleteArgs>(OnComplete);
            m_mode.state.Complete += new System.EventHandler<Spine.CompleteArgs>(OnComplete);
        }
        PlayAnimation("Stand" , true);
    }

    void OnDisable()
    {
        if (m_mode != null && m_mode.state != null)
        {
            m_mode.state.Complete -= new System.EventHandler<Spine.CompleteArgs>(OnComplete);
        }
    }

    void OnComplete(object _sender, Spine.CompleteArgs _args)
    {
        if (!isLoop)
        {
            PlayAnimation("Stand", true);
        }
    }

    public void PlayAnimation(string aniName ,bool _loop)
    {

        if (string.IsNullOrEmpty(aniName))
        {
            return;
        }

        if (m_mode == null || m_mode.state == null)
            return;

        if (m_mode.state.Data.SkeletonData.FindAnimation(aniName) == null)
            return;

        isLoop = _loop;

        ChangeAnimation(0, aniName, _loop);
    }

    /// <summary>
    /// The look-at component that aims this object at its search target, if it has one.
    /// </summary>
    public GObjectLookAtTarget Detail
    {
        // This searches the children again on every access.
        get { return GetComponentInChildren<GObjectLookAtTarget>(); }
    }

    public void ResetAnimation()
    {
        PlayAnimation("Stand" , true);
    }

    bool ChangeAnimation(int trackIndex, string _aniName, bool _loop = false, bool _forcePlay = false)
    {
        if (m_mode == null || m_mode.state == null)
            return false;

        if (_aniName == null)
            return false;

        // A request for the animation the skeleton already names is ignored, because PlayAnimation
        // never forces. isLoop has still been updated by this point.
        if (!_forcePlay && ((m_mode.animationName == _aniName)))
            return false;

        m_mode.state.SetAnimation(trackIndex, _aniName, _loop);

        return true;
    }
}
